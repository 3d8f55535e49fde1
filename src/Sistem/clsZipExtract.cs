/*
 * Extracts the file entries of a zip archive into a folder with SharpZipLib, applying a password
 * when one is given. Directory entries are skipped, and a file entry is written only if
 * IsRelativeEntryName accepts its name, creating subfolders first and overwriting existing files.
 * The finally block marks the ZipFile as owner of the FileStream, so closing it also closes the
 * archive file whether extraction ends normally or by exception.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

namespace GalneNor.Sistem
{
    class clsZipExtract
    {
        public static void ExtractZipFile(string archiveFilenameIn, string password,
                      string outFolder)
        {
            ZipFile zf = null;
            try
            {
                FileStream fs = System.IO.File.OpenRead(archiveFilenameIn);
                zf = new ICSharpCode.SharpZipLib.Zip.ZipFile(fs);
                if (!String.IsNullOrEmpty(password))
                {
                    zf.Password = password;
                }
                foreach (ZipEntry zipEntry in zf)
                {
                    if (!zipEntry.IsFile)
                    {
                        continue;           // Ignore directories
                    }
                    String entryFileName = zipEntry.Name;
                    if (!IsRelativeEntryName(entryFileName))
                    {
                        continue;           // Only entries below outFolder
                    }

                    // A 4 KB buffer per entry for the chunked copy below.
                    byte[] buffer = new byte[4096];
                    Stream zipStream = zf.GetInputStream(zipEntry);

                    String fullZipToPath = Path.Combine(outFolder, entryFileName);
                    // For entry "a.txt" with an empty outFolder the directory name is empty and
                    // nothing is created; for "sub/a.txt" under "out" the folder out\sub is
                    // created.
                    string directoryName = Path.GetDirectoryName(fullZipToPath);
                    if (directoryName.Length > 0)
                        Directory.CreateDirectory(directoryName);

                    // Unzip file in buffered chunks.
                    // The "using" will close the stream even if an exception occurs.
                    using (FileStream streamWriter = System.IO.File.Create(fullZipToPath))
                    {
                        StreamUtils.Copy(zipStream, streamWriter, buffer);
                    }
                }
            }
            finally
            {
                if (zf != null)
                {
                    zf.IsStreamOwner = true; // Makes close also shut the underlying stream
                    zf.Close(); // Ensure we release resources
                }
            }
        }

        /// <summary>
        /// Rejects empty names, rooted paths, any name containing a colon and any name with a ".."
        /// segment between either kind of slash: "docs/a.txt" passes, while "docs/../a.txt",
        /// "/a.txt" and "C:a.txt" fail.
        /// </summary>
        private static bool IsRelativeEntryName(string entryFileName)
        {
            if (String.IsNullOrEmpty(entryFileName) || Path.IsPathRooted(entryFileName) || entryFileName.IndexOf(':') >= 0)
                return false;
            foreach (string part in entryFileName.Split('/', '\\'))
            {
                if (part == "..")
                    return false;
            }
            return true;
        }
    }
}
