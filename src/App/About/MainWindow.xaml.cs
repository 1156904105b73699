/*
 * Runs the main window of a page-counting tool: the user ticks folders in a tree, and the matching
 * files are gathered into a list that a background worker then counts. Ticking a folder adds its
 * supported files to a shared file collection, filtered by extension flags. When subfolders are
 * included, the same is done for every descendant folder. Calculate starts a BackgroundWorker that
 * feeds each checked file path to a PageScanner, which fills the shared CounterDataSet. When the
 * worker finishes, the result grid and the summary and size-class tabs are filled from that data
 * set, leaving out rows marked isBadImage. Menu handlers save reports as CSV files, switch the
 * language by saving a setting and opening a fresh window, and start an updater or web pages.
 */
namespace App.About
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Linq;
    using Microsoft.Win32;
    using System.Globalization; 
    using System.Windows.Navigation;
    using Eldevo_Page_Counter;
    using Properties = Eldevo_Page_Counter.Properties;

    public sealed partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// Created the first time GetSelectedFiles is called. The same instance is bound to
        /// fileList and is read by the worker, so it must not be replaced by a new collection.
        /// </summary>
        ObservableCollection<FileNode> _subFiles = null;
        /// <summary>
        /// Created the first time GetSelectedFolders is called. It holds every folder ticked since
        /// the last clear; ClearGridView empties it.
        /// </summary>
        ObservableCollection<FolderNode> _subFolders = null;

        /// <summary>
        /// Filled by the PageScanner on the worker thread and read by the report methods once the
        /// worker has completed. Calculate empties its pCData and errorDoc tables before each run.
        /// </summary>
        CounterDataSet _counterDataSet;
        /// <summary>
        /// The most recent worker, or null before the first count. Calculate, CloseWindow and
        /// ClearGridView use it to wait for or cancel a count that is still running.
        /// </summary>
        private BackgroundWorker _backgroundWorker;
        /// <summary>
        /// Written on the worker thread by ReportProgress and read by
        /// BackgroundWorker_ProgressChanged on the UI thread to build the "current/max" status
        /// text.
        /// </summary>
        private long progrBarCurValue;
        private long progrBarMaxValue;

        /// <summary>
        /// The extension filters are read only inside SubFileCheckStatus, when a folder is ticked.
        /// Changing a filter afterwards does not remove files that are already in the list and does
        /// not add files that were skipped earlier.
        /// </summary>
        public bool BmpFilterEnabled = true;
        public bool TifFilterEnabled = true;
        public bool PdfFilterEnabled = true;

        /// <summary>
        /// Read when a folder checkbox is ticked or unticked, so it affects only later tick and
        /// untick actions.
        /// </summary>
        private bool includeSubfolders = true;
 
        /// <summary>
        /// Builds the window in a fixed order: first the controls, then the saved culture, then all
        /// localized texts, then the folder tree, the file list and the data set.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            // The saved setting must be a culture name that CultureInfo accepts; otherwise the
            // constructor throws and the window is never created. Both the culture and the UI
            // culture are set before any text is assigned, so every ReportStrings call below runs
            // under the saved language.
            CultureInfo savedLang = new CultureInfo(Properties.Settings.Default.savedLang.ToString());
            System.Threading.Thread.CurrentThread.CurrentCulture = savedLang;
            System.Threading.Thread.CurrentThread.CurrentUICulture = savedLang;

            // The ReportStrings calls below fill column headers, buttons, menus and tab labels.
            // Where a label is given text more than once, the later assignment is the text that is
            // shown.
            ResultColumnNe.Header = ReportStrings.LocalizedTextHl();
            ResultColumnNf.Header = ReportStrings.LocalizedTextJb();
            ResultColumnNg.Header = ReportStrings.LocalizedTextIa();
            ResultColumnNh.Header = ReportStrings.LocalizedTextJy();
            ResultColumnNi.Header = ReportStrings.LocalizedTextHc();
            ResultColumnNj.Header = ReportStrings.LocalizedTextIb();
            ResultColumnNk.Header = ReportStrings.LocalizedTextJz();
            ResultColumnNm.Header = ReportStrings.LocalizedTextHd();

            clearButton.Content = ReportStrings.LocalizedTextGy();
            IncludeSubfoldersBox.Content = ReportStrings.LocalizedTextJs();
            saveButton.Content = ReportStrings.LocalizedTextJg();
            countButton.Content = ReportStrings.LocalizedTextJr();


            FilterExpander.Header = ReportStrings.LocalizedTextHs();
            MenuTop.Header = ReportStrings.LocalizedTextHv();
            MenuOptions.Header = ReportStrings.LocalizedTextHn();
            MenuSettings.Header = ReportStrings.LocalizedTextIc();
            MenuView.Header = ReportStrings.LocalizedTextGw();
            MenuAbout.Header = ReportStrings.LocalizedTextGx();
            MenuOpenOutput.Header = ReportStrings.LocalizedTextJa();
            MenuSaveReport.Header = ReportStrings.LocalizedTextJg();
            MenuExit.Header = ReportStrings.LocalizedTextHa();
            MenuCountPages.Header = ReportStrings.LocalizedTextJr();
            MenuClearSelection.Header = ReportStrings.LocalizedTextGy();
            MenuSwitchWindow.Header = ReportStrings.LocalizedTextJf();
            MenuHelp.Header = ReportStrings.LocalizedTextAbo();

            DetailsTab.Header = ReportStrings.LocalizedTextIe();

            DetailLabelNq.Content = ReportStrings.ReportTitle();
            DetailLabelNv.Content = ReportStrings.GrayscaleLabel();
            StatusLabel.Content = ReportStrings.LocalizedTextHj();
            DetailLabelNq.Content = ReportStrings.TotalDocumentsLabel();
            DetailLabelNw.Content = ReportStrings.FullColorLabel();
            DetailLabelNr.Content = ReportStrings.LocalizedTextHo();
            DetailLabelNs.Content = ReportStrings.ReportTitle();
            DetailLabelNt.Content = ReportStrings.TotalPagesLabel();
            DetailLabelNu.Content = ReportStrings.BlackAndWhiteLabel();
            DetailLabelNy.Content = ReportStrings.BlackAndWhiteLabel();
            DetailLabelNz.Content = ReportStrings.GrayscaleLabel();
            DetailLabelOa.Content = ReportStrings.FullColorLabel();
            DetailLabelNx.Content = ReportStrings.LocalizedTextIk();
            DetailLabelOh.Content = ReportStrings.BlackAndWhiteLabel();
            DetailLabelOi.Content = ReportStrings.GrayscaleLabel();
            DetailLabelOl.Content = ReportStrings.FullColorLabel();
            DetailLabelOb.Content = ReportStrings.LocalizedTextIj();
            DetailLabelOc.Content = ReportStrings.BlackAndWhiteLabel();
            DetailLabelOd.Content = ReportStrings.GrayscaleLabel();
            DetailLabelOe.Content = ReportStrings.FullColorLabel();
            DetailLabelOf.Content = ReportStrings.LocalizedTextGt();
            DetailLabelOg.Content = ReportStrings.BlackAndWhiteLabel();
            DetailLabelOh.Content = ReportStrings.GrayscaleLabel();
            DetailLabelOi.Content = ReportStrings.FullColorLabel();
            DetailLabelOj.Content = ReportStrings.LocalizedTextHf();
            DetailLabelOk.Content = ReportStrings.BlackAndWhiteLabel();
            DetailLabelOl.Content = ReportStrings.GrayscaleLabel();
            DetailLabelOm.Content = ReportStrings.FullColorLabel();
            DetailLabelOo.Content = ReportStrings.LocalizedTextGu();
            DetailLabelOp.Content = ReportStrings.LocalizedTextHz();
            DetailLabelOq.Content = ReportStrings.LocalizedTextGz();
            DetailLabelOs.Content = ReportStrings.LocalizedTextJu();
            DetailLabelOt.Content = ReportStrings.LocalizedTextHm();
            DetailLabelOu.Content = ReportStrings.BlackAndWhiteLabel();
            DetailLabelOv.Content = ReportStrings.GrayscaleLabel();
            DetailLabelOw.Content = ReportStrings.FullColorLabel();
            DetailLabelOx.Content = ReportStrings.LocalizedTextGu();
            DetailLabelOy.Content = ReportStrings.LocalizedTextHz();
            DetailLabelOz.Content = ReportStrings.LocalizedTextGz();
            DetailLabelPa.Content = ReportStrings.LocalizedTextJu();
            DetailLabelPb.Content = ReportStrings.LocalizedTextHp();
            DetailLabelPc.Content = ReportStrings.BlackAndWhiteLabel();
            DetailLabelPd.Content = ReportStrings.GrayscaleLabel();
            DetailLabelPe.Content = ReportStrings.FullColorLabel();
            DetailLabelPf.Content = ReportStrings.LocalizedTextGu();
            DetailLabelPg.Content = ReportStrings.LocalizedTextHz();
            DetailLabelPh.Content = ReportStrings.LocalizedTextGz();
            DetailLabelPi.Content = ReportStrings.LocalizedTextJu();
            DetailLabelPj.Content = ReportStrings.LocalizedTextIi();
            DetailLabelPk.Content = ReportStrings.BlackAndWhiteLabel();
            DetailLabelPl.Content = ReportStrings.GrayscaleLabel();
            DetailLabelPm.Content = ReportStrings.FullColorLabel();
            DetailLabelPn.Content = ReportStrings.LocalizedTextGu();
            DetailLabelPo.Content = ReportStrings.LocalizedTextHz();
            DetailLabelPp.Content = ReportStrings.LocalizedTextGz();
            DetailLabelPq.Content = ReportStrings.LocalizedTextJu();
            DetailLabelRp.Content = ReportStrings.LocalizedTextJp();
            DetailLabelRr.Content = ReportStrings.BlackAndWhiteLabel();
            DetailLabelRt.Content = ReportStrings.GrayscaleLabel();
            DetailLabelRv.Content = ReportStrings.FullColorLabel();

            PageStatsTab.Header = ReportStrings.LocalizedTextIt();
            DetailLabelRz.Content = ReportStrings.SummaryTitle();
            DetailLabelSa.Content = ReportStrings.LocalizedTextJj();
            DetailLabelSb.Content = ReportStrings.BlackAndWhiteLabel();
            DetailLabelSc.Content = ReportStrings.GrayscaleLabel();
            DetailLabelSd.Content = ReportStrings.FullColorLabel();
            DetailLabelSe.Content = ReportStrings.LocalizedTextGu();
            DetailLabelSf.Content = ReportStrings.LocalizedTextHz();
            DetailLabelSg.Content = ReportStrings.LocalizedTextGz();
            DetailLabelSh.Content = ReportStrings.LocalizedTextJu();
            DetailLabelSi.Content = ReportStrings.LocalizedTextJk();
            DetailLabelSj.Content = ReportStrings.BlackAndWhiteLabel();
            DetailLabelSk.Content = ReportStrings.GrayscaleLabel();
            DetailLabelSl.Content = ReportStrings.FullColorLabel();
            DetailLabelSm.Content = ReportStrings.LocalizedTextGu();
            DetailLabelSn.Content = ReportStrings.LocalizedTextHz();
            DetailLabelSo.Content = ReportStrings.LocalizedTextGz();
            DetailLabelSp.Content = ReportStrings.LocalizedTextJu();
            DetailLabelSq.Content = ReportStrings.LocalizedTextJl();
            DetailLabelSr.Content = ReportStrings.GrayscaleLabel();
            DetailLabelSs.Content = ReportStrings.FullColorLabel();
            DetailLabelSt.Content = ReportStrings.LocalizedTextGu();
            DetailLabelSu.Content = ReportStrings.LocalizedTextHz();
            DetailLabelSv.Content = ReportStrings.LocalizedTextGz();
            DetailLabelSw.Content = ReportStrings.LocalizedTextJu();
            DetailLabelSx.Content = ReportStrings.BlackAndWhiteLabel();
            DetailLabelSy.Content = ReportStrings.LocalizedTextJm();
            DetailLabelSz.Content = ReportStrings.GrayscaleLabel();
            DetailLabelTa.Content = ReportStrings.FullColorLabel();
            DetailLabelTb.Content = ReportStrings.LocalizedTextGu();
            DetailLabelTc.Content = ReportStrings.LocalizedTextHz();
            DetailLabelTd.Content = ReportStrings.LocalizedTextGz();
            DetailLabelTe.Content = ReportStrings.LocalizedTextJu();
            DetailLabelTf.Content = ReportStrings.BlackAndWhiteLabel();
            DetailLabelTg.Content = ReportStrings.LocalizedTextJn();
            DetailLabelTh.Content = ReportStrings.GrayscaleLabel();
            DetailLabelTi.Content = ReportStrings.FullColorLabel();
            DetailLabelTj.Content = ReportStrings.LocalizedTextGu();
            DetailLabelTk.Content = ReportStrings.LocalizedTextHz();
            DetailLabelTl.Content = ReportStrings.LocalizedTextGz();
            DetailLabelTm.Content = ReportStrings.LocalizedTextJu();
            DetailLabelTn.Content = ReportStrings.BlackAndWhiteLabel();
            DetailLabelTo.Content = ReportStrings.LocalizedTextJo();
            DetailLabelTp.Content = ReportStrings.GrayscaleLabel();
            DetailLabelTq.Content = ReportStrings.FullColorLabel();
            DetailLabelTr.Content = ReportStrings.LocalizedTextGu();
            DetailLabelTs.Content = ReportStrings.LocalizedTextHz();
            DetailLabelTt.Content = ReportStrings.LocalizedTextGz();
            DetailLabelTu.Content = ReportStrings.LocalizedTextJu();
            DetailLabelTv.Content = ReportStrings.BlackAndWhiteLabel();
            DetailLabelVt.Content = ReportStrings.LocalizedTextJq();
            DetailLabelVu.Content = ReportStrings.BlackAndWhiteLabel();
            DetailLabelVv.Content = ReportStrings.GrayscaleLabel();
            DetailLabelVw.Content = ReportStrings.FullColorLabel();
            DetailLabelWb.Content = ReportStrings.LocalizedTextIm();
            DetailLabelWc.Content = ReportStrings.BlackAndWhiteLabel();
            DetailLabelWd.Content = ReportStrings.GrayscaleLabel();
            DetailLabelWe.Content = ReportStrings.FullColorLabel();

            // The tree starts from a single node flagged IsComputer; every folder the user can
            // tick is reached from this root.
            folderTree.DataContext = CreateComputerFolderNode();
            // The list is bound to the same collection that SubFileCheckStatus adds to and
            // ClearSubFileCheckStatus removes from, so ticking folders updates the list with no
            // further calls.
            fileList.ItemsSource = GetSelectedFiles();

            // A new, empty data set is created for each window. Switching the language opens a new
            // window, and that window starts with no results.
            _counterDataSet = new CounterDataSet();
            // The window is its own binding source, so XAML bindings resolve against the members
            // of this class.
            this.DataContext = this;
            this.WindowState = System.Windows.WindowState.Maximized;

        }

        /// <summary>
        /// Returns a new root node on each call. The constructor calls it once, so the tree has a
        /// single root.
        /// </summary>
        public FolderNode CreateComputerFolderNode()
        {
            var data = new FolderNode { IsComputer = true };
            return data;
        }

        /// <summary>
        /// Lazily creates the shared file collection. Every caller gets the same instance, which
        /// the bound file list relies on.
        /// </summary>
        public ObservableCollection<FileNode> GetSelectedFiles()
        {
            if (_subFiles == null)
            {
                _subFiles = new ObservableCollection<FileNode>();
            }
            return _subFiles;
        }

        /// <summary>
        /// Lazily creates the collection of ticked folders. Every caller gets the same instance, so
        /// the folders added by CheckBoxChecked are the ones ClearGridView unchecks.
        /// </summary>
        public ObservableCollection<FolderNode> GetSelectedFolders()
        {
            if (_subFolders == null)
            {
                _subFolders = new ObservableCollection<FolderNode>();
            }
            return _subFolders;
        }

        private void BMPCheckBoxUncheck(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// The six handlers below only flip the flags that SubFileCheckStatus checks.
        /// BMPCheckBoxUncheck leaves the flag unchanged.
        /// </summary>
        private void BMPCheckBoxCheck(object sender, RoutedEventArgs e)
        {
            BmpFilterEnabled = true;
        }

        private void BMPCheckBoxUnChecked(object sender, RoutedEventArgs e)
        {
            BmpFilterEnabled = false;
        }

        private void TIFCheckBoxCheck(object sender, RoutedEventArgs e)
        {
            TifFilterEnabled = true;
        }

        private void TIFCheckBoxUnChecked(object sender, RoutedEventArgs e)
        {
            TifFilterEnabled = false;
        }

        private void PDFCheckBoxCheck(object sender, RoutedEventArgs e)
        {
            PdfFilterEnabled = true;
        }

        private void PDFCheckBoxUnChecked(object sender, RoutedEventArgs e)
        {
            PdfFilterEnabled = false;
        }

        /// <summary>
        /// Handles ticking a folder in the tree. It records the folder, and with subfolders
        /// included it first walks all descendants and then adds the ticked folder's own matching
        /// files.
        /// </summary>
        private void CheckBoxChecked(object sender, RoutedEventArgs e)
        {
            // The handler expects sender to be a CheckBox whose DataContext is a FolderNode.
            // Otherwise a null reaches the lines below, and the method throws when it reads the
            // checkbox or the folder's SubFiles.
            CheckBox _chkbox = sender as CheckBox;
            FolderNode _fdrData = _chkbox.DataContext as FolderNode;

            // The folder is added each time it is ticked; ObservableCollection accepts the same
            // folder twice.
            GetSelectedFolders().Add(_fdrData);

            // includeSubfolders follows the include-subfolders box. When it is off, only the
            // ticked folder's own files are taken.
            if (includeSubfolders)
            {
                SubFolderCheckStatus(_fdrData, true);
            }
            // This runs whether or not subfolders are included, so the ticked folder's own files
            // are always considered.
            SubFileCheckStatus(_fdrData);

        }

        /// <summary>
        /// Select only supported file formats in the treeview
        /// </summary>
        /// <param name="tvh"></param>
        private void SubFileCheckStatus(FolderNode tvh)
        {
            // Walks only the direct files of tvh. Descendant folders are reached through
            // SubFolderCheckStatus, which calls this method once per folder.
            foreach (FileNode file in tvh.SubFiles)
            {
                // The name is lowercased once, so the suffix tests match any casing: "Scan.PDF"
                // becomes "scan.pdf" and passes the PDF test. A name ending in ".tiff" does not
                // end with ".tif" and is not taken.
                string curext = file.Title.ToLower();

                //Don't add duplicate files
                if (!_subFiles.Contains(file))
                {
                    // Each branch needs both a matching suffix and its filter flag. The first
                    // branch that fits checks the file and adds it; a file that fits no branch is
                    // left unchecked and stays out of the list.
                    if ((curext.EndsWith(".bmp") || curext.EndsWith("EXTENSION_PLACEHOLDER")) && BmpFilterEnabled == true)
                    {
                        file.IsChecked = true;
                        _subFiles.Add(file);
                    }
                    else
                    if (curext.EndsWith(".pdf") && PdfFilterEnabled == true)
                    {
                        file.IsChecked = true;
                        _subFiles.Add(file);
                    }
                    else
                             if (curext.EndsWith(".tif") && TifFilterEnabled == true)
                    {
                        file.IsChecked = true;
                        _subFiles.Add(file);
                    }

                }
            }
        }

        /// <summary>
        /// clear all selected files withen folder
        /// </summary>
        /// <param name="tvh"></param>
        private void ClearSubFileCheckStatus(FolderNode tvh)
        {
            // Unchecks and removes every direct file of the folder whatever its extension. Remove
            // on a file that is not in the list returns false and changes nothing.
            foreach (FileNode file in tvh.SubFiles)
            {
                file.IsChecked = false;
                _subFiles.Remove(file);

            }
        }

        /// <summary>
        /// Depth-first walk over all descendants of tvh: each non-null subfolder gets the given
        /// check state, its own files are added or removed to match, and the walk then goes into
        /// its children. tvh itself is not changed here.
        /// </summary>
        private void SubFolderCheckStatus(FolderNode tvh, bool status)
        {

            foreach (FolderNode _tvh in tvh.SubFolders)
            {
                // Null entries in SubFolders are skipped, together with anything below them.
                if (_tvh != null)
                {
                    _tvh.IsChecked = status;

                    if (status)
                    {
                        SubFileCheckStatus(_tvh);
                    }
                    else
                    {
                        ClearSubFileCheckStatus(_tvh);
                    }

                    // Recursing after the folder's own files are handled means a three-level tree
                    // is processed top-down, parent files first, then child files, then grandchild
                    // files.
                    SubFolderCheckStatus(_tvh, status);
                }
            }
        }

        /// <summary>
        /// Reverses CheckBoxChecked for one folder: it clears the descendants when subfolders are
        /// included, then the folder's own files. The folder itself stays in the selected-folders
        /// collection until ClearGridView empties it.
        /// </summary>
        private void CheckBoxUnChecked(object sender, RoutedEventArgs e)
        {
            CheckBox _chkbox = sender as CheckBox;
            FolderNode _fdrData = _chkbox.DataContext as FolderNode;
            if (includeSubfolders)
            {

                SubFolderCheckStatus(_fdrData, false);
            }
            // Always runs, so the unticked folder's direct files leave the list even when
            // includeSubfolders is false.
            ClearSubFileCheckStatus(_fdrData);
        }

        /// <summary>
        /// Starts a count of the checked files on a new BackgroundWorker. The count button stays
        /// disabled after this call; within this class only ClearGridView turns it back on.
        /// </summary>
        private void Calculate(object sender, RoutedEventArgs e)
        {
            countButton.IsEnabled = false;
            // A count that Clear cancelled finishes its current file first; the new count starts
            // once it has stopped, so two workers never share the tables.
            if (_backgroundWorker != null && _backgroundWorker.IsBusy)
            {
                // The handler is attached to the old worker and calls Calculate again once that
                // worker completes. The second call finds the worker idle and starts the new
                // count.
                _backgroundWorker.RunWorkerCompleted += (s, args) => Calculate(sender, e);
                return;
            }
            // Results of the previous run are dropped only here, just before the new worker
            // starts, so the report tabs keep showing old data until a new count begins.
            _counterDataSet.pCData.Clear();
            _counterDataSet.errorDoc.Clear();

            // A new worker is created for each count and becomes the one that CloseWindow and
            // ClearGridView cancel.
            BackgroundWorker _bw = new BackgroundWorker();
            this._backgroundWorker = _bw;
            _bw.DoWork += new DoWorkEventHandler(BackgroundWorker_DoWork);
            _bw.ProgressChanged += new ProgressChangedEventHandler(BackgroundWorker_ProgressChanged);
            _bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker_RunWorkerCompleted);
            // Both flags must be set before RunWorkerAsync: ReportProgress and CancelAsync are
            // only allowed on a worker that has them enabled.
            _bw.WorkerReportsProgress = true;
            _bw.WorkerSupportsCancellation = true;
            _bw.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the UI thread after DoWork returns, including after a cancel, so a cancelled
        /// count still shows the rows processed so far.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The grid is bound to the table's DefaultView, so it shows every row, including those
            // marked isBadImage that the tab figures leave out.
            ResultsList.ItemsSource = _counterDataSet.pCData.DefaultView;

            // ShowReport fills the page-range tab and ShowAdvanceReport fills the size-class tab,
            // both from the same finished data set.
            ShowReport();
            ShowAdvanceReport();
        }

        /// <summary>
        /// Fills the size-class tab. Each class from A0 to A5 gets a page count overall and per
        /// color scheme, plus area figures per scheme and a summed area.
        /// </summary>
        private void ShowAdvanceReport()
        {

            #region TotalsWidget
            // Rows marked isBadImage are left out of every size-class figure. The same filter is
            // applied separately in ShowReport, so the two tabs agree on which rows count.
            List<CounterDataSet.PCDataRow> pagesCountWithoutCorruptedDocs = _counterDataSet.pCData.ToList().Where(row => row.isBadImage == false).ToList();
            // _temp is reassigned before each block. Every block reads it, so the order of the
            // assignment and the calls decides which class each label shows.
            PageSizeKind _temp = PageSizeKind.A0;
            SizeClass0Total.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp);
            SizeClass0Mono.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.BlackAndWhite);
            SizeClass0Grey.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.Grayscale);
            SizeClass0Color.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.FullColor);
            SizeClass0MonoPct.Content = SectionFormatter.PageArea(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.BlackAndWhite);
            SizeClass0GreyPct.Content = SectionFormatter.PageArea(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.Grayscale);
            SizeClass0ColorPct.Content = SectionFormatter.PageArea(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.FullColor);
            SizeClass0Sum.Content = SectionFormatter.PageArea(pagesCountWithoutCorruptedDocs, _temp);
            _temp = PageSizeKind.A1;

            SizeClass1Total.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp);
            SizeClass1Mono.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.BlackAndWhite);
            SizeClass1Grey.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.Grayscale);
            SizeClass1Color.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.FullColor);
            SizeClass1MonoPct.Content = SectionFormatter.PageArea(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.BlackAndWhite);
            SizeClass1GreyPct.Content = SectionFormatter.PageArea(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.Grayscale);
            SizeClass1ColorPct.Content = SectionFormatter.PageArea(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.FullColor);
            SizeClass1Sum.Content = SectionFormatter.PageArea(pagesCountWithoutCorruptedDocs, _temp);

            _temp = PageSizeKind.A2;

            SizeClass2Total.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp);
            SizeClass2Mono.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.BlackAndWhite);
            SizeClass2Grey.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.Grayscale);
            SizeClass2Color.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.FullColor);
            SizeClass2MonoPct.Content = SectionFormatter.PageArea(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.BlackAndWhite);
            SizeClass2GreyPct.Content = SectionFormatter.PageArea(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.Grayscale);
            SizeClass2ColorPct.Content = SectionFormatter.PageArea(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.FullColor);
            SizeClass2Sum.Content = SectionFormatter.PageArea(pagesCountWithoutCorruptedDocs, _temp);

            _temp = PageSizeKind.A3;

            SizeClass3Total.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp);
            SizeClass3Mono.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.BlackAndWhite);
            SizeClass3Grey.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.Grayscale);
            SizeClass3Color.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.FullColor);
            SizeClass3MonoPct.Content = SectionFormatter.PageArea(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.BlackAndWhite);
            SizeClass3GreyPct.Content = SectionFormatter.PageArea(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.Grayscale);
            SizeClass3ColorPct.Content = SectionFormatter.PageArea(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.FullColor);
            SizeClass3Sum.Content = SectionFormatter.PageArea(pagesCountWithoutCorruptedDocs, _temp);

            _temp = PageSizeKind.A4;

            SizeClass4Total.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp);
            SizeClass4Mono.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.BlackAndWhite);
            SizeClass4Grey.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.Grayscale);
            SizeClass4Color.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.FullColor);
            SizeClass4MonoPct.Content = SectionFormatter.PageArea(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.BlackAndWhite);
            SizeClass4GreyPct.Content = SectionFormatter.PageArea(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.Grayscale);
            SizeClass4ColorPct.Content = SectionFormatter.PageArea(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.FullColor);
            SizeClass4Sum.Content = SectionFormatter.PageArea(pagesCountWithoutCorruptedDocs, _temp);

            _temp = PageSizeKind.A5;

            SizeClass5Total.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp);
            SizeClass5Mono.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.BlackAndWhite);
            SizeClass5Grey.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.Grayscale);
            SizeClass5Color.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.FullColor);
            SizeClass5MonoPct.Content = SectionFormatter.PageArea(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.BlackAndWhite);
            SizeClass5GreyPct.Content = SectionFormatter.PageArea(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.Grayscale);
            SizeClass5ColorPct.Content = SectionFormatter.PageArea(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.FullColor);
            SizeClass5Sum.Content = SectionFormatter.PageArea(pagesCountWithoutCorruptedDocs, _temp);

            // The Smaller class has only count labels and no area labels; the Larger class below
            // gets the full set.
            _temp = PageSizeKind.Smaller;

            SizeClass18Total.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp);
            SizeClass18Mono.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.BlackAndWhite);
            SizeClass18Grey.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.Grayscale);
            SizeClass18Color.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.FullColor);

            _temp = PageSizeKind.Larger;

            SizeClass19Total.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp);
            SizeClass19Mono.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.BlackAndWhite);
            SizeClass19Grey.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.Grayscale);
            SizeClass19Color.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.FullColor);
            SizeClass19MonoPct.Content = SectionFormatter.PageArea(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.BlackAndWhite);
            SizeClass19GreyPct.Content = SectionFormatter.PageArea(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.Grayscale);
            SizeClass19ColorPct.Content = SectionFormatter.PageArea(pagesCountWithoutCorruptedDocs, _temp, ColorScheme.FullColor);
            SizeClass19Sum.Content = SectionFormatter.PageArea(pagesCountWithoutCorruptedDocs, _temp);

            // Counts all non-bad rows with no size filter.
            AllRecordsTotal.Content = SectionFormatter.PageCount(pagesCountWithoutCorruptedDocs);
            #endregion
        }

        /// <summary>
        /// Fills the summary and page-range tab. Totals per color scheme come first, then one block
        /// per range kind, reusing _t in the same way ShowAdvanceReport reuses _temp.
        /// </summary>
        private void ShowReport()
        {
            #region ComplexWidget

            // Same exclusion as the size-class tab: rows marked isBadImage are not counted in any
            // total or page-range figure.
            List<CounterDataSet.PCDataRow> tempCord = _counterDataSet.pCData.ToList().Where(row => row.isBadImage == false).ToList();

            AllPagesTotal.Content = SectionFormatter.PageCount(tempCord);
            AllMonoLabel.Content = PageCounting.CountByColorSchemeOnly(tempCord, ColorScheme.BlackAndWhite);
            AllGreyLabel.Content = PageCounting.CountByColorSchemeOnly(tempCord, ColorScheme.Grayscale);
            AllColorLabel.Content = PageCounting.CountByColorSchemeOnly(tempCord, ColorScheme.FullColor);
            // Counts rows again from the full table with the same isBadImage filter, so it equals
            // the number of rows in tempCord.
            PageRecordCount.Content = _counterDataSet.pCData.ToList().Where(row => row.isBadImage == false).Count();

            // Groups 0 to 2 and group 7 have only count labels; groups 3 to 6 also get area
            // figures.
            PageRangeKind _t = PageRangeKind.Letter;
            RangeGroup0Total.Content = PageCounting.CountBySize(tempCord, _t);
            RangeGroup0Mono.Content = PageCounting.CountBySizeAndColor(tempCord, _t, ColorScheme.BlackAndWhite);
            RangeGroup0Grey.Content = PageCounting.CountBySizeAndColor(tempCord, _t, ColorScheme.Grayscale);
            RangeGroup0Color.Content = PageCounting.CountBySizeAndColor(tempCord, _t, ColorScheme.FullColor);

            _t = PageRangeKind.Legal;
            RangeGroup1Total.Content = PageCounting.CountBySize(tempCord, _t);
            RangeGroup1Mono.Content = PageCounting.CountBySizeAndColor(tempCord, _t, ColorScheme.BlackAndWhite);
            RangeGroup1Grey.Content = PageCounting.CountBySizeAndColor(tempCord, _t, ColorScheme.Grayscale);
            RangeGroup1Color.Content = PageCounting.CountBySizeAndColor(tempCord, _t, ColorScheme.FullColor);

            _t = PageRangeKind.Tabloid;
            RangeGroup2Total.Content = PageCounting.CountBySize(tempCord, _t);
            RangeGroup2Mono.Content = PageCounting.CountBySizeAndColor(tempCord, _t, ColorScheme.BlackAndWhite);
            RangeGroup2Grey.Content = PageCounting.CountBySizeAndColor(tempCord, _t, ColorScheme.Grayscale);
            RangeGroup2Color.Content = PageCounting.CountBySizeAndColor(tempCord, _t, ColorScheme.FullColor);

            _t = PageRangeKind.Ledger;
            RangeGroup3Total.Content = PageCounting.CountBySize(tempCord, _t);
            RangeGroup3Mono.Content = PageCounting.CountBySizeAndColor(tempCord, _t, ColorScheme.BlackAndWhite);
            RangeGroup3Grey.Content = PageCounting.CountBySizeAndColor(tempCord, _t, ColorScheme.Grayscale);
            RangeGroup3Color.Content = PageCounting.CountBySizeAndColor(tempCord, _t, ColorScheme.FullColor);
            // From group 3 on, the "Pct" and "Sum" labels are filled with area figures from
            // TotalAreaBySizeAndColor and TotalAreaBySize.
            RangeGroup3MonoPct.Content = PageCounting.TotalAreaBySizeAndColor(tempCord, _t, ColorScheme.BlackAndWhite);
            RangeGroup3GreyPct.Content = PageCounting.TotalAreaBySizeAndColor(tempCord, _t, ColorScheme.Grayscale);
            RangeGroup3ColorPct.Content = PageCounting.TotalAreaBySizeAndColor(tempCord, _t, ColorScheme.FullColor);
            RangeGroup3Sum.Content = PageCounting.TotalAreaBySize(tempCord, _t);

            _t = PageRangeKind.B4Sheet;
            RangeGroup4Total.Content = PageCounting.CountBySize(tempCord, _t);
            RangeGroup4Mono.Content = PageCounting.CountBySizeAndColor(tempCord, _t, ColorScheme.BlackAndWhite);
            RangeGroup4Grey.Content = PageCounting.CountBySizeAndColor(tempCord, _t, ColorScheme.Grayscale);
            RangeGroup4Color.Content = PageCounting.CountBySizeAndColor(tempCord, _t, ColorScheme.FullColor);
            RangeGroup4MonoPct.Content = PageCounting.TotalAreaBySizeAndColor(tempCord, _t, ColorScheme.BlackAndWhite);
            RangeGroup4GreyPct.Content = PageCounting.TotalAreaBySizeAndColor(tempCord, _t, ColorScheme.Grayscale);
            RangeGroup4ColorPct.Content = PageCounting.TotalAreaBySizeAndColor(tempCord, _t, ColorScheme.FullColor);
            RangeGroup4Sum.Content = PageCounting.TotalAreaBySize(tempCord, _t);

            _t = PageRangeKind.Extended;
            RangeGroup5Total.Content = PageCounting.CountBySize(tempCord, _t);
            RangeGroup5Mono.Content = PageCounting.CountBySizeAndColor(tempCord, _t, ColorScheme.BlackAndWhite);
            RangeGroup5Grey.Content = PageCounting.CountBySizeAndColor(tempCord, _t, ColorScheme.Grayscale);
            RangeGroup5Color.Content = PageCounting.CountBySizeAndColor(tempCord, _t, ColorScheme.FullColor);
            RangeGroup5MonoPct.Content = PageCounting.TotalAreaBySizeAndColor(tempCord, _t, ColorScheme.BlackAndWhite);
            RangeGroup5GreyPct.Content = PageCounting.TotalAreaBySizeAndColor(tempCord, _t, ColorScheme.Grayscale);
            RangeGroup5ColorPct.Content = PageCounting.TotalAreaBySizeAndColor(tempCord, _t, ColorScheme.FullColor);
            RangeGroup5Sum.Content = PageCounting.TotalAreaBySize(tempCord, _t);

            _t = PageRangeKind.Larger;
            RangeGroup6Total.Content = PageCounting.CountBySize(tempCord, _t);
            RangeGroup6Mono.Content = PageCounting.CountBySizeAndColor(tempCord, _t, ColorScheme.BlackAndWhite);
            RangeGroup6Grey.Content = PageCounting.CountBySizeAndColor(tempCord, _t, ColorScheme.Grayscale);
            RangeGroup6Color.Content = PageCounting.CountBySizeAndColor(tempCord, _t, ColorScheme.FullColor);
            RangeGroup6MonoPct.Content = PageCounting.TotalAreaBySizeAndColor(tempCord, _t, ColorScheme.BlackAndWhite);
            RangeGroup6GreyPct.Content = PageCounting.TotalAreaBySizeAndColor(tempCord, _t, ColorScheme.Grayscale);
            RangeGroup6ColorPct.Content = PageCounting.TotalAreaBySizeAndColor(tempCord, _t, ColorScheme.FullColor);
            RangeGroup6Sum.Content = PageCounting.TotalAreaBySize(tempCord, _t);

            // The Smaller range is the last group and, like the first three, shows counts only.
            _t = PageRangeKind.Smaller;
            RangeGroup7Total.Content = PageCounting.CountBySize(tempCord, _t);
            RangeGroup7Mono.Content = PageCounting.CountBySizeAndColor(tempCord, _t, ColorScheme.BlackAndWhite);
            RangeGroup7Grey.Content = PageCounting.CountBySizeAndColor(tempCord, _t, ColorScheme.Grayscale);
            RangeGroup7Color.Content = PageCounting.CountBySizeAndColor(tempCord, _t, ColorScheme.FullColor);
            #endregion
        }

        /// <summary>
        /// Runs on the UI thread for each file processed. It pairs the percentage passed by the
        /// worker with the counters that ReportProgress stored, for example "3/8" followed by the
        /// localized suffix.
        /// </summary>
        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            //Progress bar and label percentages
            StatusLabel.Content = (progrBarCurValue) + "/" + progrBarMaxValue + ReportStrings.LocalizedTextJe();
            // The percentage arrives already computed by CountPages. With 3 of 8 files done it is
            // 300/8, which integer division makes 37.
            ProgressBar.Value = e.ProgressPercentage;
            ProgressCountLabel.Content = progrBarMaxValue;
        }

        // Run on a worker thread
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Any exception from collecting paths or counting is caught here and its message
            // shown, so RunWorkerCompleted runs without an error and shows whatever rows were
            // added before the failure.
            try
            {
                // The paths are read from the shared collection on the worker thread when the run
                // starts.
                string[] _selectedSubFiles = GetSelectedFilePaths(GetSelectedFiles());

                // Passing the worker lets CountPages report progress and check for cancellation
                // between files.
                PageScanner _result = CountPages(_selectedSubFiles, sender as BackgroundWorker);

                // The scanner is stored as the run's result; RunWorkerCompleted reads the data set
                // field instead of this value.
                e.Result = _result;
            }
            catch (Exception ex)
            {
                // The text shown is the exception's message only; no other details are displayed.
                MessageBox.Show(ex.Message.ToString());          
            }

        }
        /// <summary>
        /// Returns the DataContext of every checked file in list order. Each DataContext must be a
        /// string or null; Cast&lt;string&gt; throws InvalidCastException on any other type.
        /// </summary>
        public string[] GetSelectedFilePaths(ObservableCollection<FileNode> _subFiles)
            {
            // Unchecked files that are still in the list are skipped. An empty list gives an empty
            // array, and then CountPages processes nothing.
            return _subFiles.Where(f => f.IsChecked).Select(f => f.DataContext).Cast<string>().ToArray();
            }


        /// <summary>
        /// This methods uses the list box to loop through the file path and pass the
        /// file to the counter for processing
        /// </summary>
        public PageScanner CountPages(string[] _subFileList, BackgroundWorker worker)
        {
            // The application's PageLimit sets how many files may be processed. The check in the
            // loop lets through PageLimit+1 files; a negative value stops the loop before the
            // first file.
            int _value = ((PageCounterApp)Application.Current).PageLimit;

            // The scanner is given the shared data set, so every file it processes adds rows
            // straight into _counterDataSet.
            PageScanner _result = new PageScanner(_counterDataSet);
            // maxCount is the divisor for the percentage. When the list is empty the loop never
            // runs, so it is never zero at the point of division.
            var maxCount = _subFileList.Length;
            var counter = 1;

            // When PageLimit is 9, the progress range is capped at 10 to match the cut-off below:
            // _value goes 9, 8, … 0 over ten files, and on the eleventh the check sees -1, shows
            // the limit message and stops. Progress therefore reaches 100%.
            if (_value == 9)
            {
                if (_subFileList.Length > 10)
                {
                    maxCount = 10;
                }
            }

            foreach (string _curFile in _subFileList)
            {
                // The post-decrement compares the value from before the decrement. A limit of 0
                // processes exactly one file and stops at the second.
                if (_value-- < 0)
                {
                    string _error = ReportStrings.LocalizedTextHh();
                    MessageBox.Show(_error);
                    break;
                }

                // The percentage is computed before the file is processed, from its 1-based
                // position, so the last file reports 100.
                int progressPercentage = (100 * counter) / maxCount;
                _result.ProcessFile(_curFile);

                // The counters are stored in fields first and read later by the UI-thread handler
                // that ReportProgress triggers.
                ReportProgress(counter, maxCount);
                worker.ReportProgress(progressPercentage);

                counter++;
                // Cancellation is checked only after each file, so CancelAsync takes effect once
                // the current file is done, and the rows added so far remain.
                if (worker.CancellationPending)
                {
                    return _result;
                }
            }
            return _result;
        }

        /// <summary>
        /// Stores the position and total for the status text. It runs on the worker thread and does
        /// no UI work itself.
        /// </summary>
        public void ReportProgress(long currVal, long maxVal)
        {
            progrBarCurValue = currVal;
            progrBarMaxValue = maxVal;
        }

        /// <summary>
        /// Writes four report files from the current data set. The chosen file name is the page
        /// list, and three more CSV files are placed next to it with fixed suffixes.
        /// </summary>
        private void SaveReport(object sender, RoutedEventArgs e)
        {
            try
            {
                // With no page rows there is nothing to export, so a message is shown and no
                // dialog opens.
                if (_counterDataSet.pCData.Count == 0)
                {
                    MessageBox.Show(ReportStrings.LocalizedTextIu());
                    return;
                }

                DateTime date = DateTime.Now;
                // The default name comes from the current local time in a
                // year-month-day_hour-minute-second pattern, with no colons, so it is valid as a
                // Windows file name.
                string currentDateTime = date.ToString(String.Format("{0:yyyy-MM-dd_HH-mm-ss}", date).Replace(':', '_'));

                // Configure save file dialog box
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Title = ReportStrings.LocalizedTextJi();
                // The dialog opens with that name in the Desktop folder; the user may change both
                // the name and the folder.
                dlg.FileName = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\" + currentDateTime; // Default file name
                dlg.Filter = ReportStrings.LocalizedTextJh(); // Filter files by extension

                // Show save file dialog box
                Nullable<bool> result = dlg.ShowDialog();

                // Process save file dialog box results
                if (result == true)
                {
                    ReportExporter _reportCreator = new ReportExporter(_counterDataSet);

                    // The suffixes are added to the chosen name without its extension. Choosing
                    // "run.csv" also writes "run_ColorSchemaReport.csv",
                    // "run_ComplexColorSchemaReport.csv" and "run_ErrorDocumentReport.csv" in the
                    // same folder.
                    string fileName = Path.GetFileNameWithoutExtension(dlg.FileName);
                    string directoryName = Path.GetDirectoryName(dlg.FileName);
                    string colorSchemeCSVFilename = Path.Combine(directoryName, fileName + "_ColorSchemaReport.csv");
                    string complexColorSchemeCSVFilename = Path.Combine(directoryName, fileName + "_ComplexColorSchemaReport.csv");
                    string errorCSVFilename = Path.Combine(directoryName, fileName + "_ErrorDocumentReport.csv");

                    // The files are written one after another. If one throws, the catch below
                    // shows the message, and any files written before it stay on disk.
                    _reportCreator.WritePageList(dlg.FileName);
                    _reportCreator.WriteSummaryReport(colorSchemeCSVFilename);
                    _reportCreator.WriteSectionReport(complexColorSchemeCSVFilename);
                    _reportCreator.WriteDocumentList(errorCSVFilename);

                }

            }
            catch (Exception ex)
            {
                // The exception message is added to a localized prefix and shown with a localized
                // title.
                MessageBox.Show(ReportStrings.LocalizedTextJv() + ex.Message, ReportStrings.LocalizedTextHt());
            }
        }

        /// <summary>
        /// These two handlers set the flag that the folder tick and untick handlers read.
        /// </summary>
        private void IncludeInResult(object sender, RoutedEventArgs e)
        {
            includeSubfolders = true;
        }

        private void IgnoreInResult(object sender, RoutedEventArgs e)
        {
            includeSubfolders = false;
        }

        /// <summary>
        /// Handles a hyperlink's RequestNavigate event. It picks a page by the two-letter language
        /// of the saved setting and falls back to the default page for any other language.
        /// </summary>
        private void Window_ContentRendered_1(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            try
            {
                string _pageAddress = "https://www.eldevo.com";
                // The saved setting is parsed again here rather than read from the thread culture;
                // an unknown name throws and is swallowed by the empty catch.
                string cultureLang = new CultureInfo(Properties.Settings.Default.savedLang).TwoLetterISOLanguageName;

                if (cultureLang == "en") { _pageAddress = "https://www.eldevo.com/"; }
                else
                if (cultureLang == "es") { _pageAddress = "https://www.eldevo.com/es/"; }
                else
                if (cultureLang == "fr") { _pageAddress = "https://www.eldevo.com/fr/"; }

                // Process.Start with a link hands it to the shell, which opens the default
                // browser. Any failure is ignored silently.
                System.Diagnostics.Process.Start(new ProcessStartInfo(_pageAddress));
                e.Handled = true;
            }
            catch { }

        }


        /// <summary>
        /// Works like the handler above for the support link: default page first, replaced for the
        /// three listed languages, and any failure ignored.
        /// </summary>
        private void Window_ContentRendered_2(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            try
            {
                string _pageAddress = "https://www.eldevo.com/services/support";

                string cultureLang = new CultureInfo(Properties.Settings.Default.savedLang).TwoLetterISOLanguageName;

                if (cultureLang == "en") { _pageAddress = "https://www.eldevo.com/services/support"; }
                else
                if (cultureLang == "es") { _pageAddress = "https://www.eldevo.com/es/servicios/soporte";}
                else
                if (cultureLang == "fr") { _pageAddress = "https://www.eldevo.com/fr/services/support.php";}
                System.Diagnostics.Process.Start(new ProcessStartInfo(_pageAddress));
                e.Handled = true;
            }
            catch { }
        }

        /// <summary>
        /// CancelAsync only requests a stop; the worker finishes its current file before it sees
        /// the request, and by then the window may already be closing.
        /// </summary>
        private void CloseWindow(object sender, RoutedEventArgs e)
        {
            //Cancel backgroundworker if running
            if (_backgroundWorker != null)
                _backgroundWorker.CancelAsync();

            //Close main window
            this.Close();
        }

        /// <summary>
        /// Resets the window for a new count: it requests a cancel, unchecks and forgets the ticked
        /// folders, clears every result label, the progress bar and the grid, then enables the
        /// count button again.
        /// </summary>
        private void ClearGridView(object sender, RoutedEventArgs e)
        {
            //Cancel backgroundworker if running
            if (_backgroundWorker != null)
                _backgroundWorker.CancelAsync();

            #region ClearCheckedState
            //Clear all selected checkboxes
            foreach (FolderNode tvh in GetSelectedFolders())
            {
                // Only the folder nodes are unchecked here; the file list is not emptied by this
                // loop.
                tvh.IsChecked = false;
            }

            //Clear selected folders
            GetSelectedFolders().Clear();

            #endregion

            #region ClearSummaryLabels
            // Every label filled by ShowReport and ShowAdvanceReport is set to null, so an empty
            // label means no result rather than zero.
            ProgressCountLabel.Content = null;
            AllPagesTotal.Content = null;
            AllMonoLabel.Content = null;
            AllGreyLabel.Content = null;
            AllColorLabel.Content = null;
            PageRecordCount.Content = null;
            #endregion

            #region GridResultLabels
            RangeGroup0Total.Content = null;
            RangeGroup0Mono.Content = null;
            RangeGroup0Grey.Content = null;
            RangeGroup0Color.Content = null;

            RangeGroup1Total.Content = null;
            RangeGroup1Mono.Content = null;
            RangeGroup1Grey.Content = null;
            RangeGroup1Color.Content = null;

            RangeGroup2Total.Content = null;
            RangeGroup2Mono.Content = null;
            RangeGroup2Grey.Content = null;
            RangeGroup2Color.Content = null;

            RangeGroup3Total.Content = null;
            RangeGroup3Mono.Content = null;
            RangeGroup3Grey.Content = null;
            RangeGroup3Color.Content = null;
            RangeGroup3MonoPct.Content = null;
            RangeGroup3GreyPct.Content = null;
            RangeGroup3ColorPct.Content = null;
            RangeGroup3Sum.Content = null;

            RangeGroup4Total.Content = null;
            RangeGroup4Mono.Content = null;
            RangeGroup4Grey.Content = null;
            RangeGroup4Color.Content = null;
            RangeGroup4MonoPct.Content = null;
            RangeGroup4GreyPct.Content = null;
            RangeGroup4ColorPct.Content = null;
            RangeGroup4Sum.Content = null;

            RangeGroup5Total.Content = null;
            RangeGroup5Mono.Content = null;
            RangeGroup5Grey.Content = null;
            RangeGroup5Color.Content = null;
            RangeGroup5MonoPct.Content = null;
            RangeGroup5GreyPct.Content = null;
            RangeGroup5ColorPct.Content = null;
            RangeGroup5Sum.Content = null;

            RangeGroup6Total.Content = null;
            RangeGroup6Mono.Content = null;
            RangeGroup6Grey.Content = null;
            RangeGroup6Color.Content = null;
            RangeGroup6MonoPct.Content = null;
            RangeGroup6GreyPct.Content = null;
            RangeGroup6ColorPct.Content = null;
            RangeGroup6Sum.Content = null;

            RangeGroup7Total.Content = null;
            RangeGroup7Mono.Content = null;
            RangeGroup7Grey.Content = null;
            RangeGroup7Color.Content = null;

            SizeClass0Total.Content = null;
            SizeClass0Mono.Content = null;
            SizeClass0Grey.Content = null;
            SizeClass0Color.Content = null;
            SizeClass0MonoPct.Content = null;
            SizeClass0GreyPct.Content = null;
            SizeClass0ColorPct.Content = null;
            SizeClass0Sum.Content = null;

            SizeClass1Total.Content = null;
            SizeClass1Mono.Content = null;
            SizeClass1Grey.Content = null;
            SizeClass1Color.Content = null;
            SizeClass1MonoPct.Content = null;
            SizeClass1GreyPct.Content = null;
            SizeClass1ColorPct.Content = null;
            SizeClass1Sum.Content = null;

            SizeClass2Total.Content = null;
            SizeClass2Mono.Content = null;
            SizeClass2Grey.Content = null;
            SizeClass2Color.Content = null;
            SizeClass2MonoPct.Content = null;
            SizeClass2GreyPct.Content = null;
            SizeClass2ColorPct.Content = null;
            SizeClass2Sum.Content = null;

            SizeClass3Total.Content = null;
            SizeClass3Mono.Content = null;
            SizeClass3Grey.Content = null;
            SizeClass3Color.Content = null;
            SizeClass3MonoPct.Content = null;
            SizeClass3GreyPct.Content = null;
            SizeClass3ColorPct.Content = null;
            SizeClass3Sum.Content = null;

            SizeClass4Total.Content = null;
            SizeClass4Mono.Content = null;
            SizeClass4Grey.Content = null;
            SizeClass4Color.Content = null;
            SizeClass4MonoPct.Content = null;
            SizeClass4GreyPct.Content = null;
            SizeClass4ColorPct.Content = null;
            SizeClass4Sum.Content = null;

            SizeClass5Total.Content = null;
            SizeClass5Mono.Content = null;
            SizeClass5Grey.Content = null;
            SizeClass5Color.Content = null;
            SizeClass5MonoPct.Content = null;
            SizeClass5GreyPct.Content = null;
            SizeClass5ColorPct.Content = null;
            SizeClass5Sum.Content = null;

            SizeClass18Total.Content = null;
            SizeClass18Mono.Content = null;
            SizeClass18Grey.Content = null;
            SizeClass18Color.Content = null;

            SizeClass19Total.Content = null;
            SizeClass19Mono.Content = null;
            SizeClass19Grey.Content = null;
            SizeClass19Color.Content = null;
            SizeClass19MonoPct.Content = null;
            SizeClass19GreyPct.Content = null;
            SizeClass19ColorPct.Content = null;
            SizeClass19Sum.Content = null;

            AllRecordsTotal.Content = null;

            #endregion

            #region ClearProgessbar
            // The bar goes back to 0 and the status text is cleared, so the next run starts its
            // display from nothing.
            ProgressBar.Value = 0;
            StatusLabel.Content = string.Empty;
            #endregion

            #region ClearErrorList
            // Unbinding the grid hides the rows, but the data set keeps them until Calculate
            // clears it, so SaveReport can still export the previous results.
            ResultsList.ItemsSource = null;
            #endregion

            //Enable the ability to Do another count
            countButton.IsEnabled = true;

        }

        /// <summary>
        /// Opens an AboutWindow owned by this window, so it is centered over it and stays in front
        /// of it. Show returns at once without waiting.
        /// </summary>
        private void OpenShellExtender(object sender, RoutedEventArgs e)
        {

            AboutWindow _shell = new AboutWindow();
            _shell.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            _shell.Owner = this;
            _shell.Show();
        }

        private void ProcessReport(object sender, RoutedEventArgs e)
        {
            // Replaces this window with a fresh instance: the new constructor reloads the culture
            // and starts with empty selections and results.
            MainWindow mainWindow = new MainWindow();
            mainWindow.Show();
            this.Close();

        }

        /// <summary>
        /// Each language handler saves a code, persists it with Save, and opens a new window whose
        /// constructor applies that culture. Closing this window drops its selections and results.
        /// </summary>
        private void PolishMenu(object sender, RoutedEventArgs e)
        {
            // The stored value is what the constructor, the link handlers and OpenUpdater later
            // pass to CultureInfo.
            Properties.Settings.Default.savedLang = "plk";
            Properties.Settings.Default.Save();
            // The new window must be created after Save so that its constructor reads the new
            // value.
            MainWindow _mainWindow = new MainWindow();
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            _mainWindow.Show();
            this.Close();
        }

        private void SpanishMenu(object sender, RoutedEventArgs e)
        {
            Properties.Settings.Default.savedLang = "spa";
            Properties.Settings.Default.Save();
            MainWindow _mainWindow = new MainWindow();
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            _mainWindow.Show();
            this.Close();
        }

        private void FrenchMenu(object sender, RoutedEventArgs e)
        {
            Properties.Settings.Default.savedLang = "fra";
            Properties.Settings.Default.Save();
            MainWindow _mainWindow = new MainWindow();
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            _mainWindow.Show();
            this.Close();
        }

        private void EnglishMenu(object sender, RoutedEventArgs e)
        {
            Properties.Settings.Default.savedLang = "eng";
            Properties.Settings.Default.Save();
            MainWindow _mainWindow = new MainWindow();
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            _mainWindow.Show();
            this.Close();
        }

        /// <summary>
        /// Opens an AboutWindow with no owner and no centering, unlike OpenShellExtender.
        /// </summary>
        private void OpenSettings(object sender, RoutedEventArgs e)
        {
            AboutWindow aboutWindow = new AboutWindow();
            aboutWindow.Show();
        }

        /// <summary>
        /// Starts an updater program from the directory of the running assembly. The file is chosen
        /// by the saved language: the Spanish, French and Polish codes each have their own, and any
        /// other value falls back to the English one.
        /// </summary>
        private void OpenUpdater(object sender, RoutedEventArgs e)
        {
            string updater = string.Empty;
            var _currLang = new CultureInfo(Properties.Settings.Default.savedLang);
            // Name is compared with the three-letter codes that the language menus store. A
            // setting that CultureInfo rejects throws here, before the try block.
            if(_currLang.Name.ToString()== "spa")
            {
                updater = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\eldevo_page_counter_updater_spanish.exe";
            }
            else
            if (_currLang.Name.ToString() == "fra")
            {
                updater = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\eldevo_page_counter_updater_french.exe";
            }
            else
            if (_currLang.Name.ToString() == "plk")
            {
                updater = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\eldevo_page_counter_updater_polish.exe";
            }
            else{
                updater = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\eldevo_page_counter_updater_english.exe";
            }
            // The Process object is created outside the try so it can be disposed after a failed
            // start as well.
            var proccess = new Process();
            // A missing updater program is reported in a message box.
            try
            {
                proccess.StartInfo = new ProcessStartInfo(updater);
                proccess.Start();
            }
            catch (Exception ex)
            {
                // Only the exception message is shown, for example when the chosen executable does
                // not exist.
                MessageBox.Show(ex.Message);
            }
            // The started updater runs on; only this window's handle to it is released.
            proccess.Dispose();
        }
    }
}
