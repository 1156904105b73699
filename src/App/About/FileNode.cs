/*
 * Wraps one file path as a checkable list entry: DataContext hands back the full path unchanged,
 * Title shows only the file name, and IsChecked tells PropertyChanged listeners about each change
 * of the check state.
 */
using System.ComponentModel;
using System.IO;

namespace App.About
{
    /// <summary>
    /// One file in a folder's file list. Its DataContext is the full path, which the count reads.
    /// </summary>
    public sealed class FileNode : INotifyPropertyChanged
    {
        private readonly string fullPath;
        private bool isChecked;

        public FileNode(string fullPath)
        {
            this.fullPath = fullPath;
        }

        public object DataContext
        {
            get
            {
                return this.fullPath;
            }
        }

        public string Title
        {
            get
            {
                // For a path such as C:\scans\a.tif the title is a.tif.
                return Path.GetFileName(this.fullPath);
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
                // The event fires on every set, including one that leaves the value as it was.
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("IsChecked"));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
