/*
 * Lets the settings window edit the output options held by the object Patch.Instance returns. Each
 * property reads and writes that object's fields by reference, so a change takes effect there at
 * once, with no separate save step.
 */
using MUGEN_Remove_NoBarDisplay_Patch.Models;
using Prism.Mvvm;

namespace MUGEN_Remove_NoBarDisplay_Patch.ViewModels
{
    public class IOSettingsWindowViewModel : BindableBase
    {
        private static readonly Patch _patch = Patch.Instance;

        private string _title = "Remove NoBarDisplay Patch";
        public string Title { get => _title; set => SetProperty(ref _title, value); }

        public bool IsEnableInputCheck { get => _patch._isEnableInputCheck; set => SetProperty(ref _patch._isEnableInputCheck, value); }
        public bool UseInputDirectory { get => _patch._useInputDirectory; set => SetProperty(ref _patch._useInputDirectory, value); }
        /// <summary>
        /// Clearing the box restores the default; only an empty string triggers this, and null is
        /// stored as given.
        /// </summary>
        public string CustomDirectoryPath { get => _patch._customDirectoryPath; set {if (string.Empty.Equals(value)) value = Patch.DefaultCustomPath; SetProperty(ref _patch._customDirectoryPath, value); } }
        public string OutFilenameTemplate { get => _patch._outputFilenameTemplate; set { if (string.Empty.Equals(value)) value = Patch.DefaultTemplate; SetProperty(ref _patch._outputFilenameTemplate, value); } }

        public IOSettingsWindowViewModel() { }
    }
}
