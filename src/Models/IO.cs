/*
 * Keeps the path of the target executable in one lazily created shared instance. The path is set
 * from the first dropped file, from an open-file dialog, or directly through FilePath, and other
 * code reads it back from that same instance.
 */
using Microsoft.Win32;
using System.Windows;

namespace MUGEN_Remove_NoBarDisplay_Patch.Models
{
    internal class IO
    {
        public static readonly string DefaultFilePath = @"C:\mugen-hi\Winmugen.exe";

        private string _filepath;
        public string FilePath { get => _filepath; set => _filepath = value; }

        public void Drop(DragEventArgs e)
        {
            // Only a file drop sets the path; other drop data or a null event leaves it unchanged.
            if (e?.Data.GetData(DataFormats.FileDrop) is string[] paths)
                FilePath = paths[0];
        }

        public void Open()
        {
            var ofd = new OpenFileDialog
            {
                Filter = $"Winmugen.exe|*.exe|{Properties.Resources.Dialog_All_Files}|*.*",
                CheckFileExists = true
            };

            // A cancelled dialog keeps the previous path.
            if (ofd.ShowDialog() == true)
            {
                if (ofd.FileName is not null)
                    FilePath = ofd.FileName;
            }
        }
        #region singleton
        private static IO? _instance = null;
        public static IO Instance
        {
            get
            {
                _instance ??= new IO();
                return _instance;
            }
        }
        private IO()
        {
        }
        #endregion
    }
}
