/*
 * Runs Patch.Instance.Apply on a made-up executable in a temporary directory for each test, then
 * checks which files Apply left there. MakeGame builds the bytes, UseInput writes them and gives
 * the path to IO.Instance, IOSettingsWindowViewModel setters change settings inside
 * Patch.Instance, and ApplyUntilMessageBox runs Apply. Patch and IO are shared singletons, so
 * Dispose sets their fields back to the defaults and deletes the directory, and each later test
 * starts from the same state.
 */
using MUGEN_Remove_NoBarDisplay_Patch.Models;
using MUGEN_Remove_NoBarDisplay_Patch.ViewModels;
using System;
using System.IO;
using Xunit;

namespace MUGEN_Remove_NoBarDisplay_Patch.Tests
{
    /// <summary>
    /// Apply ends in a message box, whose first WPF call throws FileNotFoundException for
    /// PresentationFramework here; each test asserts that, then checks the files.
    /// </summary>
    public class PatchTests : IDisposable
    {
        /// <summary>
        /// Position of the one byte Apply changes: the tests expect 0x08 there before patching and
        /// 0x0B after.
        /// </summary>
        private const int PatchOffset = 515483;

        private readonly string _dir = Directory.CreateTempSubdirectory().FullName;

        public void Dispose()
        {
            // Every setting a test may change is reset here, because the next test reads these
            // same Patch and IO instances.
            Patch patch = Patch.Instance;
            patch._isEnableInputCheck = true;
            patch._useInputDirectory = true;
            patch._customDirectoryPath = Patch.DefaultCustomPath;
            patch._outputFilenameTemplate = Patch.DefaultTemplate;
            IO.Instance.FilePath = "";
            Directory.Delete(_dir, true);
        }

        private static byte[] MakeGame()
        {
            // The last string starts at 720704 and its 15 bytes end at index 720719, so this
            // length just fits every write; all other bytes stay zero.
            var game = new byte[720720];
            new byte[] { 0x4D, 0x5A, 0x90, 0x00 }.CopyTo(game, 0);
            // Offset 60 holds the position of the PE header, here 0x80, and the PE signature is
            // written there next.
            game[60] = 0x80;
            "PE\0\0"u8.ToArray().CopyTo(game, 0x80);
            foreach (int pos in new[] { 665476, 683152 })
                "chars/%s\0"u8.ToArray().CopyTo(game, pos);
            foreach (int pos in new[] { 674268, 720136, 720424, 720704 })
                "data/mugen.cfg\0"u8.ToArray().CopyTo(game, pos);
            // The unpatched value; the fault cases replace it with 0x0B or 0x09.
            game[PatchOffset] = 0x08;
            return game;
        }

        /// <summary>
        /// Writes the input and sets it as the main window's box does.
        /// </summary>
        private string UseInput(byte[] game)
        {
            string input = Path.Combine(_dir, "game.exe");
            File.WriteAllBytes(input, game);
            IO.Instance.FilePath = input;
            return input;
        }

        private static void ApplyUntilMessageBox()
        {
            // Checking FileName shows the throw came from loading WPF for the message box, not
            // from the patch logic.
            var e = Assert.Throws<FileNotFoundException>(() => Patch.Instance.Apply());
            Assert.StartsWith("PresentationFramework", e.FileName);
        }

        [Fact]
        public void Apply_WritesPatchedCopyBesideInput()
        {
            byte[] game = MakeGame();
            string input = UseInput(game);

            ApplyUntilMessageBox();

            // The input must be unchanged, and the copy must differ from it only at PatchOffset.
            Assert.Equal(game, File.ReadAllBytes(input));
            game[PatchOffset] = 0x0B;
            Assert.Equal(game, File.ReadAllBytes(Path.Combine(_dir, "game_without_NoBarDisplay.exe")));
        }

        [Theory]
        [InlineData("no file")]
        [InlineData("not MZ/PE")]
        [InlineData("no signatures")]
        [InlineData("already patched")]
        [InlineData("unknown byte")]
        [InlineData("packed without UPX")]
        [InlineData("no custom folder")]
        public void Apply_WritesNothing_WhenInputOrSettingsDoNotFit(string fault)
        {
            byte[] game = MakeGame();
            switch (fault)
            {
                case "not MZ/PE": game[0x80] = 0; break;
                case "no signatures": game[665476] = 0; break;
                case "already patched": game[PatchOffset] = 0x0B; break;
                case "unknown byte": game[PatchOffset] = 0x09; break;
                case "packed without UPX": new byte[] { 0x00, 0x55, 0x50, 0x58, 0x21 }.CopyTo(game, 991); break;
                case "no custom folder":
                    // The object is thrown away; its setters have already stored the missing
                    // folder in Patch.Instance, where Apply reads it.
                    new IOSettingsWindowViewModel { UseInputDirectory = false, CustomDirectoryPath = Path.Combine(_dir, "missing") };
                    break;
            }
            string input = UseInput(game);
            if (fault == "no file")
            {
                // The file is deleted only after UseInput, so IO.Instance still holds a path that
                // no longer exists.
                File.Delete(input);
            }

            ApplyUntilMessageBox();

            // Only the input may remain, or nothing when it was deleted, so any output file fails
            // the test.
            Assert.Equal(fault == "no file" ? Array.Empty<string>() : new[] { input }, Directory.GetFileSystemEntries(_dir));
        }

        [Fact]
        public void Apply_FollowsIOSettings()
        {
            byte[] game = MakeGame();
            // A zeroed signature stops Apply in the "no signatures" case, so output here shows
            // that IsEnableInputCheck = false skips that check.
            game[665476] = 0;
            string input = UseInput(game);
            string outDir = Directory.CreateDirectory(Path.Combine(_dir, "out")).FullName;
            new IOSettingsWindowViewModel
            {
                IsEnableInputCheck = false,
                UseInputDirectory = false,
                CustomDirectoryPath = outDir,
                OutFilenameTemplate = "patched_{$name}",
            };

            ApplyUntilMessageBox();

            game[PatchOffset] = 0x0B;
            Assert.Equal(game, File.ReadAllBytes(Path.Combine(outDir, "patched_game.exe")));
            // Nothing was written beside the input, only in the custom folder.
            Assert.Equal(new[] { input, outDir }, Directory.GetFileSystemEntries(_dir));
        }
    }
}
