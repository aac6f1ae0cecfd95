/*
 * Supplies the fixed texts, the entry assembly's version and the license text shown in the about
 * window, each as a bindable property.
 */
using Prism.Mvvm;
using System;
using System.IO;
using System.Reflection;

namespace MUGEN_Remove_NoBarDisplay_Patch.ViewModels
{
    public class AboutWindowViewModel : BindableBase
    {
        private string _title = "Remove NoBarDisplay Patch";
        public string Title { get => _title; set => SetProperty(ref _title, value); }

        private string _applicationName = "Remove NoBarDisplay Patch";
        public string ApplicationName { get => _applicationName; set => SetProperty(ref _applicationName, value); }

        private string _author = "©2022 Caltalix";
        public string Author { get => _author; set => SetProperty(ref _author, value); }

        private string _version = Assembly.GetEntryAssembly()!.GetName().Version!.ToString();
        public string Version { get => _version; set => SetProperty(ref _version, value); }

        private string _licenseName = "The MIT License";
        public string LicenseName { get => _licenseName; set => SetProperty(ref _licenseName, value); }

        private string _license;
        public string License { get => _license; set => SetProperty(ref _license, value); }

        public AboutWindowViewModel()
        {
            // The path is relative, so LICENSE is looked up in the current working directory; when
            // it is absent a license link is shown instead.
            if (!File.Exists("LICENSE"))
            {
                _license = "https://opensource.org/licenses/mit-license.php";
                return;
            }
            using var sr = new StreamReader("LICENSE");
            var l = sr.ReadToEnd();
            // Single line breaks are dropped and blank lines kept as paragraph breaks:
            // "a\r\nb\r\n\r\nc" becomes "ab", two new lines, then "c". Carriage returns are
            // removed first so CRLF and LF files give the same result.
            _license = l.Replace("\r", string.Empty).Replace("\n\n", "[Return]").Replace("\n", string.Empty).Replace("[Return]", Environment.NewLine + Environment.NewLine);
        }
    }
}
