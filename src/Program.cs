/*
 * On first run, copies an embedded zip resource to a temp file, unpacks it into a tangram folder
 * under local application data, then deletes the temp file; on every run it starts tangram.exe
 * from that folder.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Diagnostics;
using System.Reflection;

class TgaLauncher
{
    static void Main()
    {
        string localApp = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        string tangramDir = Path.Combine(localApp, "tangram");
        string exePath = Path.Combine(tangramDir, "tangram.exe");

        // The installed executable, unpacked last, is the only marker of a finished install, so
        // its absence triggers a fresh unpack.
        if (!File.Exists(exePath))
        {
            // Extract embedded payload
            Stream payload = Assembly.GetExecutingAssembly().GetManifestResourceStream("payload.zip");
            string tempZip = Path.Combine(Path.GetTempPath(), "tangram-payload.zip");

            using (var fs = File.Create(tempZip))
            {
                payload.CopyTo(fs);
            }

            using (ZipArchive archive = ZipFile.OpenRead(tempZip))
            {
                // OrderBy sorts false before true and keeps the original order otherwise, so
                // tangram.exe is written after every other entry.
                foreach (ZipArchiveEntry entry in archive.Entries.OrderBy(e => e.FullName == "tangram.exe"))
                {
                    // Entry names ending in a slash are folders, which are skipped because each
                    // file's folder is created before extraction.
                    if (entry.FullName.EndsWith("/"))
                        continue;

                    string destPath = Path.Combine(tangramDir, entry.FullName.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar));
                    Directory.CreateDirectory(Path.GetDirectoryName(destPath));
                    // Overwriting replaces files left by an earlier unpack that stopped before
                    // tangram.exe was written.
                    entry.ExtractToFile(destPath, overwrite: true);
                }
            }

            // This runs after the using block has closed the archive.
            File.Delete(tempZip);
        }

        // Launch Tangram
        Process.Start(exePath);
    }
}
