/*
 * Backs the main window: its commands pick or drop a target file through the shared IO instance,
 * run Apply on Patch.Instance, and open the about and settings windows. The file path is kept in
 * step with the IO instance, and each about or settings command opens a new, modeless window.
 */
using MUGEN_Remove_NoBarDisplay_Patch.Models;
using MUGEN_Remove_NoBarDisplay_Patch.Views;
using Prism.Mvvm;
using Prism.Commands;
using System.Windows;

namespace MUGEN_Remove_NoBarDisplay_Patch.ViewModels
{
    public class MainWindowViewModel : BindableBase
    {
        private static readonly IO _io = IO.Instance;
        private static readonly Patch _patch = Patch.Instance;

        private string _title = "Remove NoBarDisplay Patch";
        public string Title { get => _title; set => SetProperty(ref _title, value); }

        /// <summary>
        /// Seeded from the shared IO model, so a reopened main window shows the last chosen file.
        /// Every change is written back to it, so a typed path is the one Apply uses.
        /// </summary>
        private string _filepath = _io.FilePath;
        public string FilePath { get => _filepath; set { SetProperty(ref _filepath, value); _io.FilePath = value; } }
        /// <summary>
        /// Read-only in effect: the setter discards any value, so a binding cannot change IO's
        /// default path.
        /// </summary>
        public string DefaultFilePath { get => IO.DefaultFilePath; set {; } }

        public DelegateCommand OpenCommand { get; }
        public DelegateCommand ApplyCommand { get; }
        public DelegateCommand<DragEventArgs> DropCommand { get; }
        public DelegateCommand AboutCommand { get; }
        public DelegateCommand IOSettingsCommand { get; }

        public MainWindowViewModel()
        {
            OpenCommand = new DelegateCommand(Open);
            ApplyCommand = new DelegateCommand(Apply);
            DropCommand = new DelegateCommand<DragEventArgs>(Drop);
            AboutCommand = new DelegateCommand(About);
            IOSettingsCommand = new DelegateCommand(IOSettings);
        }

        private void Drop(DragEventArgs e)
        {
            _io.Drop(e);
            // Assigning through the setter writes the same path back to IO; the extra notification
            // refreshes the view even when the path did not change.
            FilePath = _io.FilePath;
            RaisePropertyChanged(nameof(FilePath));
        }

        private void Open()
        {
            _io.Open();
            FilePath = _io.FilePath;
            RaisePropertyChanged(nameof(FilePath));
        }

        private void Apply()
        {
            _patch.Apply();
        }

        private void About()
        {
            // Show returns at once, so repeated clicks open several about windows side by side.
            new AboutWindow().Show();
        }

        private void IOSettings()
        {
            new IOSettingsWindow().Show();
        }
    }
}
