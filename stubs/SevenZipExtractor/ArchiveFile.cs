// Stand-in for SevenZipExtractor's ArchiveFile: opens an archive file and extracts every entry
// into a folder, keeping the archive's folder tree. Reads ISO 9660 images (with Joliet names)
// through DiscUtils; any other file is refused with a SevenZipException, as an unknown format is.
using System;
using System.IO;
using DiscUtils;
using DiscUtils.Iso9660;

namespace SevenZipExtractor
{
    public class ArchiveFile : IDisposable
    {
        private readonly Stream stream;
        private readonly CDReader reader;

        public ArchiveFile(string archiveFilePath)
        {
            if (!File.Exists(archiveFilePath))
            {
                throw new SevenZipException("Archive file not found");
            }
            stream = File.OpenRead(archiveFilePath);
            if (!CDReader.Detect(stream))
            {
                stream.Dispose();
                throw new SevenZipException(Path.GetFileName(archiveFilePath) + " is not a known archive type");
            }
            reader = new CDReader(stream, true);
        }

        public void Extract(string outputFolder, bool overwrite = false)
        {
            Extract(reader.Root, outputFolder, overwrite);
        }

        private static void Extract(DiscDirectoryInfo folder, string outputFolder, bool overwrite)
        {
            Directory.CreateDirectory(outputFolder);
            foreach (DiscFileInfo file in folder.GetFiles())
            {
                // ISO 9660 names carry a version suffix (";1") where Joliet names are absent.
                string name = file.Name;
                int version = name.IndexOf(';');
                if (version >= 0)
                {
                    name = name.Substring(0, version);
                }
                string target = Path.Combine(outputFolder, name);
                if (File.Exists(target) && !overwrite)
                {
                    continue;
                }
                using (Stream source = file.OpenRead())
                using (FileStream output = File.Create(target))
                {
                    source.CopyTo(output);
                }
            }
            foreach (DiscDirectoryInfo child in folder.GetDirectories())
            {
                Extract(child, Path.Combine(outputFolder, child.Name), overwrite);
            }
        }

        public void Dispose()
        {
            if (reader != null)
            {
                reader.Dispose();
            }
            stream.Dispose();
        }
    }

    public class SevenZipException : Exception
    {
        public SevenZipException(string message) : base(message)
        {
        }
    }
}
