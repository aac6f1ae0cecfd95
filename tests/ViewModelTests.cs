/*
 * Checks that AboutWindowViewModel builds its License text from a LICENSE file in the working
 * directory, and that IOSettingsWindowViewModel setters write straight into Patch.Instance.
 * Dispose puts back the working directory and the Patch fields these tests change.
 */
using MUGEN_Remove_NoBarDisplay_Patch.Models;
using MUGEN_Remove_NoBarDisplay_Patch.ViewModels;
using System;
using System.IO;
using Xunit;

// Patch and IO are shared singletons, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MUGEN_Remove_NoBarDisplay_Patch.Tests
{
    public class ViewModelTests : IDisposable
    {
        private readonly string _workingDirectory = Directory.GetCurrentDirectory();

        public void Dispose()
        {
            Directory.SetCurrentDirectory(_workingDirectory);
            Patch.Instance._customDirectoryPath = Patch.DefaultCustomPath;
            Patch.Instance._outputFilenameTemplate = Patch.DefaultTemplate;
        }

        [Fact]
        public void About_ShowsLicenceLinkWithoutFile_AndJoinsLinesOfLicenceFile()
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            Directory.SetCurrentDirectory(dir);
            // With no LICENSE file in the current directory, License falls back to the licence
            // link.
            Assert.Equal("https://opensource.org/licenses/mit-license.php", new AboutWindowViewModel().License);

            File.WriteAllText("LICENSE", "a\r\nb\r\n\r\nc");
            // Worked example: lines "a", "b", "", "c" come out as "ab", two newlines, then "c".
            Assert.Equal("ab" + Environment.NewLine + Environment.NewLine + "c", new AboutWindowViewModel().License);
            // The test moves out of the temporary directory before deleting it.
            Directory.SetCurrentDirectory(_workingDirectory);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void IOSettings_EmptiedFolderOrTemplateRestoresDefault()
        {
            var vm = new IOSettingsWindowViewModel { CustomDirectoryPath = "/out", OutFilenameTemplate = "{$name}" };
            Assert.Equal("/out", Patch.Instance._customDirectoryPath);
            Assert.Equal("{$name}", Patch.Instance._outputFilenameTemplate);

            // Empty strings are not stored: the setters put the defaults back in Patch.Instance
            // instead.
            vm.CustomDirectoryPath = "";
            vm.OutFilenameTemplate = "";
            Assert.Equal(Patch.DefaultCustomPath, Patch.Instance._customDirectoryPath);
            Assert.Equal(Patch.DefaultTemplate, Patch.Instance._outputFilenameTemplate);
        }
    }
}
