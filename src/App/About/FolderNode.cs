/*
 * Models one folder in a checkable, lazily filled folder tree meant for data binding. A node is
 * built from a path: Title and VolumeLabel derive display text from it, while SubFolders and
 * SubFiles read the file system on first access and keep the result in fields, so child nodes are
 * created only as a view asks for them. A node with IsComputer set acts as the root, and its
 * SubFolders lists the desktop, the documents folder and each logical drive. Of all the
 * properties, only IsChecked raises PropertyChanged.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;

namespace App.About
{
    public sealed class FolderNode : INotifyPropertyChanged
    {
        /// <summary>
        /// Null until SubFiles is first read; after that it holds the cached file nodes.
        /// </summary>
        private ObservableCollection<FileNode> subFiles;
        private bool isChecked;
        private bool isComputer;
        /// <summary>
        /// Null until SubFolders is first read on a non-root node; a root node replaces it on every
        /// read.
        /// </summary>
        private ObservableCollection<FolderNode> subFolders = null;

        /// <summary>
        /// Leaves FullPath null. Such a node lists children only when IsComputer is set; otherwise
        /// SubFolders catches the failure and stays empty.
        /// </summary>
        public FolderNode()
        {
        }

        public FolderNode(string fullPath)
        {
            this.FullPath = fullPath;
        }

        public string VolumeLabel
        {
            get
            {
                DriveInfo driveInfo = new DriveInfo(FullPath);
                // Any exception while reading the label, such as for a drive with no media, yields
                // an empty string instead.
                try
                {
                    return driveInfo.VolumeLabel.ToString();
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        public string FullPath { get; set; }

        public string Title
        {
            get
            {
                // A drive root has no file-name part, so the label is appended: "C:\" with label
                // "Data" gives "C:\Data", while "C:\Work\Scans" gives "Scans".
                if (Path.GetFileName(this.FullPath) == string.Empty)
                {
                    return this.FullPath + this.VolumeLabel;
                }
                else
                {
                    return Path.GetFileName(this.FullPath);
                }
            }
        }

        public ObservableCollection<FolderNode> SubFolders
        {
            get
            {
                // The root builds a new collection on every read, so drives added later appear on
                // the next read, but an earlier returned collection is not updated.
                if (this.IsComputer)
                {
                    this.subFolders = new ObservableCollection<FolderNode>();
                    this.subFolders.Clear();
                    // Desktop and documents come first, followed by the drives in the order
                    // GetLogicalDrives returns them.
                    FolderNode item = new FolderNode(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
                    this.subFolders.Add(item);
                    FolderNode item1 = new FolderNode(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                    this.subFolders.Add(item1);
                    string[] logicalDrives = Directory.GetLogicalDrives();
                    for (int i = 0; i < logicalDrives.Length; i++)
                    {
                        string str = logicalDrives[i];
                        FolderNode driveNode = new FolderNode(str);
                        this.subFolders.Add(driveNode);
                    }
                }
                else if (this.subFolders == null)
                {
                    // The field is set before the try, so if listing fails part way, the partly
                    // filled or empty collection is kept and the folder is never read again.
                    this.subFolders = new ObservableCollection<FolderNode>();
                    this.subFolders.Clear();
                    try
                    {
                        DirectoryInfo directoryInfo = new DirectoryInfo(this.FullPath);
                        if (directoryInfo.Exists)
                        {
                            DirectoryInfo[] directories = directoryInfo.GetDirectories();
                            for (int j = 0; j < directories.Length; j++)
                            {
                                DirectoryInfo directoryInfo1 = directories[j];
                                // Hidden folders are left out of the tree.
                                if ((directoryInfo1.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                                {
                                    FolderNode folderNode = new FolderNode(directoryInfo1.FullName);
                                    this.subFolders.Add(folderNode);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                return this.subFolders;
            }
        }

        public bool IsComputer
        {
            get
            {
                return this.isComputer;
            }
            set
            {
                // Setting this raises no change event, so a view must read SubFolders after
                // setting it.
                this.isComputer = value;
            }
        }

        public bool IsChecked
        {
            get
            {
                return this.isChecked;
            }
            set
            {
                this.isChecked = value;
                // The event is raised only when a listener is attached.
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("IsChecked"));
                }
            }
        }

        public ObservableCollection<FileNode> SubFiles
        {
            get
            {
                if (this.subFiles == null)
                {
                    // Filled once; later changes on disk are not picked up by this node.
                    this.subFiles = new ObservableCollection<FileNode>();
                    this.subFiles.Clear();
                    // Only the folder's own files that match these four extensions are listed, in
                    // pattern order.
                    foreach (string str in FileFinder.GetMatchingFiles(this.FullPath, new[] { "*.tif", "*.tiff", "*.pdf", "*.jpg" }))
                    {
                        FileNode fileNode = new FileNode(str);
                        this.subFiles.Add(fileNode);
                    }
                }
                return this.subFiles;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
