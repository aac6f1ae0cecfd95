/*
 * Checks that a chosen file is a MUGEN executable, changes one byte at offset 515483 and writes
 * the result as a new file. Apply drives the whole run. It validates the file with IsExe, then
 * uses IsUPXCompressed to decide whether to copy the file straight into memory or unpack it first
 * with DecompressTo. It can optionally confirm the file with IsMUGEN before changing the byte. It
 * then names the output with GetOutputPath and repacks it with Compress if the input was packed.
 * The single shared instance holds the option fields that steer the input check and the output
 * naming.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Diagnostics;

namespace MUGEN_Remove_NoBarDisplay_Patch.Models
{
    class Patch
    {
        private static readonly IO _io = IO.Instance;

        /// <summary>
        /// Both signatures are checked by IsExe, the second at the offset read from position 60 of
        /// the file.
        /// </summary>
        private static readonly byte[] MZ_SIGNATURE = new byte[]{ 0x4D, 0x5A, 0x90, 0x00 };
        private static readonly byte[] PE_SIGNATURE = new byte[]{ 0x50, 0x45, 0x00, 0x00 };
        /// <summary>
        /// Compared byte for byte at UPX_SIGNATURE_START_POS; a match makes Apply unpack the file
        /// before patching and repack it afterwards.
        /// </summary>
        private static readonly byte[] UPX_SIGNATURE = new byte[] { 0x00, 0x55, 0x50, 0x58, 0x21 };
        private static readonly string MUGEN_SIGNATURE1 = "chars/%s\0";
        private static readonly string MUGEN_SIGNATURE2 = "data/mugen.cfg\0";
        private static readonly int MZ_SIGNATURE_START_POS = 0;
        private static readonly int START_PE_HEADER_ADDR_START_POS = 60;
        private static readonly int UPX_SIGNATURE_START_POS = 991;
        /// <summary>
        /// IsMUGEN requires every listed offset to hold the string, and it checks the second array
        /// only after every offset in the first array has matched.
        /// </summary>
        private static readonly int[] MUGEN_SIGNATURE1_START_POSS = new int[] { 665476, 683152 };
        private static readonly int[] MUGEN_SIGNATURE2_START_POSS = new int[] { 674268, 720136, 720424, 720704 };

        /// <summary>
        /// This is a relative path, so File.Exists and the process launch resolve it against the
        /// current working directory, not the application folder.
        /// </summary>
        private static readonly string UPX_PATH = @"UPX\upx.exe";

        /// <summary>
        /// When false, Apply skips IsMUGEN and relies only on the executable check and the length
        /// and byte checks.
        /// </summary>
        internal bool _isEnableInputCheck = true;
        /// <summary>
        /// When true, output goes next to the input file; when false, it goes to
        /// _customDirectoryPath.
        /// </summary>
        internal bool _useInputDirectory = true;
        /// <summary>
        /// These instance initializers read static fields declared further down, which works
        /// because all static initializers run before the first instance is constructed.
        /// </summary>
        internal string _customDirectoryPath = DefaultCustomPath;
        internal string _outputFilenameTemplate = DefaultTemplate;

        public static readonly string DefaultCustomPath = Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory);
        /// <summary>
        /// GetOutputPath replaces {$name}, {$basename} and {$ext}; any other text is kept
        /// literally.
        /// </summary>
        public static readonly string DefaultTemplate = @"{$basename}_without_NoBarDisplay{$ext}";

        private static Patch _instance = null;
        /// <summary>
        /// The instance is created lazily on first access; the private constructor makes this
        /// property the only way to obtain one.
        /// </summary>
        public static Patch Instance
        {
            get
            {
                if(_instance == null)
                {
                    _instance = new Patch();
                }
                
                return _instance;
            }
        }

        private Patch()
        {

        }

        /// <summary>
        /// Apply the patch to the mugen.exe file.
        /// </summary>
        public void Apply()
        {
            // An unset or empty FilePath falls back to IO.DefaultFilePath. Anything else, including
            // a path that does not exist, is used as given and caught by the existence check below.
            string filepath = string.IsNullOrEmpty(_io.FilePath) ? IO.DefaultFilePath : _io.FilePath;

            if (!File.Exists(filepath))
            {
                string errorMessage = Properties.Resources.ERROR_File_Not_Exists;
                MessageUtil.ShowErrorMessage(errorMessage, filepath);

                return;
            }

            // Declared outside the using blocks because it later decides both whether to unpack
            // into memory and whether to repack the written output.
            bool isUPX = false;

            using (MemoryStream ms = new MemoryStream())
            {
                using (FileStream fs = new FileStream(filepath, FileMode.Open, FileAccess.Read))
                {
                    // Returning here leaves both using blocks, so the file and memory streams are
                    // disposed on every early exit.
                    if (!IsExe(fs))
                    {
                        string errorMessage = Properties.Resources.ERROR_Not_MUGEN;
                        MessageUtil.ShowErrorMessage(errorMessage, filepath);

                        return;
                    } 
                    
                    isUPX = IsUPXCompressed(fs);
                    if (!isUPX)
                    {
                        // IsExe and IsUPXCompressed leave the position wherever they last read, so
                        // the copy must restart from the beginning.
                        fs.Seek(0, SeekOrigin.Begin);
                        fs.CopyTo(ms);
                    }
                }

                if (isUPX)
                {
                    // GetRandomFileName returns a bare name, so the unpacked file is created in
                    // the current working directory and deleted once it has been copied into
                    // memory.
                    string dest = Path.GetRandomFileName();
                    if (!DecompressTo(filepath, dest))
                    {
                        string errorMessage = Properties.Resources.ERROR_Patch_FailDecompress;
                        MessageUtil.ShowErrorMessage(errorMessage, filepath);

                        return;
                    }

                    using (FileStream ts = new FileStream(dest, FileMode.Open, FileAccess.Read))
                    {
                        ts.Seek(0, SeekOrigin.Begin);
                        ts.CopyTo(ms);
                    }

                    File.Delete(dest);
                }

                // IsMUGEN seeks on its own, so the position left at the end of the stream by
                // CopyTo does not matter.
                if (_isEnableInputCheck && !IsMUGEN(ms))
                {
                    string errorMessage = Properties.Resources.ERROR_Not_MUGEN;
                    MessageUtil.ShowErrorMessage(errorMessage, filepath);

                    return;
                }

                byte[] destAddBarDisplayRaw = new byte[1];
                // The stream must hold the byte at 515483 itself, so it needs at least 515484 bytes.
                if (ms.Length <= 515483)
                {
                    string errorMessage = Properties.Resources.ERROR_Not_MUGEN;
                    MessageUtil.ShowErrorMessage(errorMessage, filepath);

                    return;
                }

                ms.Seek(515483, SeekOrigin.Begin);
                if(ms.Read(destAddBarDisplayRaw, 0, destAddBarDisplayRaw.Length) != destAddBarDisplayRaw.Length)
                {
                    string errorMessage = Properties.Resources.ERROR_Patch_Fail;
                    MessageUtil.ShowErrorMessage(errorMessage, filepath);

                    return;
                }

                // The byte decides the case, for example 0x08 is patchable and becomes 0x0B, 0x0A
                // or 0x0B is reported as already applied, and any other value is reported as
                // unknown without writing anything.
                if (destAddBarDisplayRaw[0] == 0x0A || destAddBarDisplayRaw[0] == 0x0B)
                {
                    string errorMessage = Properties.Resources.ERROR_Patch_Applied;
                    MessageUtil.ShowErrorMessage(errorMessage, filepath);

                    return;
                } 
                else if(destAddBarDisplayRaw[0] != 0x08)
                {
                    string errorMessage = Properties.Resources.ERROR_Patch_Unknown;
                    MessageUtil.ShowErrorMessage(errorMessage, filepath);

                    return;
                }

                destAddBarDisplayRaw[0] = 0x0B;

                ms.Seek(515483, SeekOrigin.Begin);
                ms.Write(destAddBarDisplayRaw, 0, destAddBarDisplayRaw.Length);

                // By this point the patched bytes exist only in memory, so a missing output
                // directory leaves the input file untouched.
                string outputPath = GetOutputPath(filepath);
                if(outputPath == null)
                {
                    string errorMessage = Properties.Resources.ERROR_CustomDir_Not_Exists;
                    MessageUtil.ShowErrorMessage(errorMessage, _customDirectoryPath);

                    return;
                }

                // MemoryStream.WriteTo writes the entire buffer regardless of the current
                // position, and FileMode.Create truncates an existing file. A template such as
                // {$name} used with the input directory therefore overwrites the input itself.
                using(FileStream ts = new FileStream(outputPath, FileMode.Create, FileAccess.Write))
                {
                    ms.WriteTo(ts);
                }

                // Compress repacks the written output in place and deletes it if UPX fails, so a
                // failure here leaves no output file.
                if(isUPX && !Compress(outputPath))
                {
                    string errorMessage = Properties.Resources.ERROR_Patch_Fail;
                    MessageUtil.ShowErrorMessage(errorMessage, filepath);

                    return;
                }

                string message = Properties.Resources.SUCCESS;
                MessageUtil.ShowInfoMessage(message, outputPath);
                // Opens Explorer with the new file selected.
                Process.Start("Explorer.exe", @"/select," + outputPath);
            }
        }

        /// <summary>
        /// Generate the output path based on the options
        /// </summary>
        /// <param name="filepath">original mugen.exe file path</param>
        /// <returns>the output file path.<br />`null` if the output directory doesn't exists</returns>
        private string GetOutputPath(in string filepath)
        {
            // Directory.Exists returns false for a null path, so a file path with no directory
            // part also produces a null result.
            string? directory;
            if (_useInputDirectory)
            {
                directory = Path.GetDirectoryName(filepath);
            } else
            {
                directory = _customDirectoryPath;
            }

            if (!Directory.Exists(directory))
            {
                return null;
            }

            string originalFilename = Path.GetFileName(filepath);
            string originalBasename = Path.GetFileNameWithoutExtension(filepath);
            string originalExt = Path.GetExtension(filepath);

            // Example: for C:\game\mugen.exe the default template becomes
            // mugen_without_NoBarDisplay.exe, joined to the chosen directory.
            string outputFilename = _outputFilenameTemplate
                .Replace("{$name}", originalFilename)
                .Replace("{$basename}", originalBasename)
                .Replace("{$ext}", originalExt);

            return Path.Join(directory, outputFilename);
        }

        /// <summary>
        /// check whether the file stream is a EXE file or not
        /// </summary>
        /// <param name="fs">file stream to check</param>
        /// <returns>true if the given file steam is an EXE file, false otherwise</returns>
        private static bool IsExe(in FileStream fs) {
            // The buffer is sized to the longer signature; both are four bytes, so each
            // SequenceEqual compares exactly the bytes just read.
            byte[] raws = new byte[MZ_SIGNATURE.Length > PE_SIGNATURE.Length ? MZ_SIGNATURE.Length : PE_SIGNATURE.Length];

            if (fs.Length < MZ_SIGNATURE_START_POS + MZ_SIGNATURE.Length)
            {
                return false;
            }

            fs.Seek(MZ_SIGNATURE_START_POS, SeekOrigin.Begin);
            if (fs.Read(raws, 0, MZ_SIGNATURE.Length) != MZ_SIGNATURE.Length)
            {
                return false;
            }

            if (!raws.SequenceEqual(MZ_SIGNATURE))
            {
                return false;
            }

            // Position 60 holds a four-byte offset; the PE signature must sit at that offset.
            if (fs.Length < START_PE_HEADER_ADDR_START_POS + 4)
            {
                return false;
            }

            fs.Seek(START_PE_HEADER_ADDR_START_POS, SeekOrigin.Begin);
            if (fs.Read(raws, 0, 4) != 4)
            {
                return false;
            }

            // BitConverter reads the bytes in the machine's byte order.
            UInt32 startPeHeaderAddr = BitConverter.ToUInt32(raws);
            // Adding an int to a UInt32 gives a long, so a very large offset cannot wrap around
            // and slip past this length check.
            if (fs.Length < startPeHeaderAddr + PE_SIGNATURE.Length)
            {
                return false;
            }

            fs.Seek(startPeHeaderAddr, SeekOrigin.Begin);
            if (fs.Read(raws, 0, PE_SIGNATURE.Length) != PE_SIGNATURE.Length)
            {
                return false;
            }

            if (!raws.SequenceEqual(PE_SIGNATURE))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// check whether the file stream is compressed with UPX or not
        /// </summary>
        /// <param name="fs">file stream to check</param>
        /// <returns>true if the given file steam is compressed with UPX, false otherwise</returns>
        private static bool IsUPXCompressed(in FileStream fs)
        {
            byte[] raws = new byte[UPX_SIGNATURE.Length];

            // A file too short to hold the signature is treated as unpacked rather than as an
            // error.
            if (fs.Length < UPX_SIGNATURE_START_POS + UPX_SIGNATURE.Length)
            {
                return false;
            }

            fs.Seek(UPX_SIGNATURE_START_POS, SeekOrigin.Begin);
            if (fs.Read(raws, 0, UPX_SIGNATURE.Length) != UPX_SIGNATURE.Length)
            {
                return false;
            }

            if(!raws.SequenceEqual(UPX_SIGNATURE))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// decompress a file with UPX
        /// </summary>
        /// <param name="src">file path to decompress</param>
        /// <param name="dest">file path to write the decompressed file to</param>
        /// <returns>true if success, false otherwise</returns>
        private static bool DecompressTo(in string src, in string dest)
        {
            if (!File.Exists(UPX_PATH))
            {
                return false;
            }

            // Runs upx -d src -o dest, writing the unpacked copy to dest and leaving src as it
            // was.
            ProcessStartInfo info = new ProcessStartInfo(UPX_PATH);
            info.ArgumentList.Add("-d");
            info.ArgumentList.Add(src);
            info.ArgumentList.Add("-o");
            info.ArgumentList.Add(dest);
            info.WindowStyle = ProcessWindowStyle.Hidden;
            info.UseShellExecute = true;
            info.CreateNoWindow = true;

            Process proc = Process.Start(info);

            // Blocks until UPX exits; a nonzero exit code counts as failure, and any partial
            // output is removed so that no stray file remains.
            proc.WaitForExit();
            if(proc.ExitCode != 0)
            {
                if (File.Exists(dest))
                {
                    File.Delete(dest);
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// compress the given file with UPX
        /// </summary>
        /// <param name="filename">file name to compress</param>
        /// <returns>true if the compression has been success, false otherwise</returns>
        private static bool Compress(in string filename)
        {
            if (!File.Exists(UPX_PATH))
            {
                return false;
            }

            ProcessStartInfo info = new ProcessStartInfo(UPX_PATH);
            // Without -o, UPX packs the named file in place, so the path Apply showed to the user
            // still holds the final file.
            info.ArgumentList.Add("-5");
            info.ArgumentList.Add(filename);
            info.WindowStyle = ProcessWindowStyle.Hidden;
            info.UseShellExecute = true;
            info.CreateNoWindow = true;

            Process proc = Process.Start(info);

            proc.WaitForExit();
            if (proc.ExitCode != 0)
            {
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// check whether the file stream is mugen's exe file.
        /// </summary>
        /// <param name="src">file stream to check.</param>
        /// <returns>true if the file stream is mugen's exe file.</returns>
        private static bool IsMUGEN(in MemoryStream src)
        {
            // Each signature is pure ASCII, so its character count equals its byte count, and the
            // decoded bytes can be compared directly with the string, including the trailing NUL.
            byte[] raws = new byte[MUGEN_SIGNATURE1.Length];

            // The first offset that is out of range, short or different ends the check with false.
            foreach (int startAddr in MUGEN_SIGNATURE1_START_POSS)
            {
                if (src.Length < startAddr + MUGEN_SIGNATURE1.Length)
                {
                    return false;
                }

                src.Seek(startAddr, SeekOrigin.Begin);
                if(src.Read(raws, 0, raws.Length) != raws.Length)
                {
                    return false;
                }

                if(!MUGEN_SIGNATURE1.Equals(System.Text.Encoding.ASCII.GetString(raws)))
                {
                    return false;
                }
            }

            raws = new byte[MUGEN_SIGNATURE2.Length];

            foreach (int startAddr in MUGEN_SIGNATURE2_START_POSS)
            {
                if (src.Length < startAddr + MUGEN_SIGNATURE2.Length)
                {
                    return false;
                }

                src.Seek(startAddr, SeekOrigin.Begin);
                if (src.Read(raws, 0, raws.Length) != raws.Length)
                {
                    return false;
                }

                if (!MUGEN_SIGNATURE2.Equals(System.Text.Encoding.ASCII.GetString(raws)))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
