using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Navigation;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace App.About
{
  public sealed partial class AboutWindow : Window
  {
    /// <summary>
    /// Stays null when the UI culture matches none of the four names below.
    /// </summary>
    string rtfFileName;
    TextRange rtfRange;
    FileStream rtfStream;

    public AboutWindow()
    {
      InitializeComponent();
      SelectRtfFileForCulture();
      LoadRtfFile(rtfFileName);
      string version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
      this.VersionLabel.Content = ReportStrings.LocalizedTextJx() + version;
      this.CopyrightLabel.Content = string.Format("Example Software, LLC, ©2013 - {0}", DateTime.Now.Year.ToString());

    }

    private void CloseButton_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      this.Close();
    }
    private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
    {
      // Marking the event handled keeps the window itself from navigating to the link.
      Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri));
      e.Handled = true;
    }


    public void SelectRtfFileForCulture()
    {
      // Matches the full culture name exactly, so "en-GB" or a neutral "en" takes no branch.
      if (Thread.CurrentThread.CurrentUICulture.ToString() == "en-US")
      {
        rtfFileName = @"eula/EULA-enUS.rtf";
      }
      else if (Thread.CurrentThread.CurrentUICulture.ToString() == "de-DE")
      {
        rtfFileName = @"eula/EULA-deDE.rtf";
      }
      else if (Thread.CurrentThread.CurrentUICulture.ToString() == "es-ES")
      {
        rtfFileName = @"eula/EULA-esES.rtf";
      }
      else if (Thread.CurrentThread.CurrentUICulture.ToString() == "fr-FR")
      {
        rtfFileName = @"eula/EULA-frFR.rtf";
      }
    }
    private void LoadRtfFile(string fileName)
    {
      try
      {
        // Resolves against the assembly's folder rather than the working directory.
        string filePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), fileName);
        if(File.Exists(filePath))
        {
          // The range spans the whole document, so Load replaces any existing content.
          rtfRange = new TextRange(RtfContentBox.Document.ContentStart, RtfContentBox.Document.ContentEnd);

          rtfStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);

          try
          {
            rtfRange.Load(rtfStream, System.Windows.DataFormats.Rtf);
          }
          finally
          {
            rtfStream.Close();
          }
        }
        else
        {
          RtfContentBox.AppendText(@"Error loading 'license.rtf' in 'Eldevo Proof Hub' installation directory" + "\r\n");
        }
      }
      catch (Exception ex)
      {
        // Any exception, including Path.Combine rejecting a null name, is shown in the box instead
        // of failing the constructor.
        RtfContentBox.AppendText("Error: " + ex.ToString());
      }
    }
  }
}
