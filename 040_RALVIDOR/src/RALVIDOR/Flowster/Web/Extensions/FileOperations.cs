/*
 * Helpers that store uploaded files, unpack zip archives into a folder and pick a content type for
 * a file on disk. SaveToFile and ZipExtractToPath both pass each target path through
 * EnsureInsideFolder before writing. A file name or archive entry that resolves outside the chosen
 * folder therefore raises an IOException. Neither write method lets an exception escape: each logs
 * it through LogFlowsterException with the given HttpContext, then reports failure as false or
 * null.
 */
using IOFile = System.IO.File;
using IODirectory = System.IO.Directory;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.StaticFiles;

namespace RALVIDOR.Flowster.Web.Extensions
{
    public static class FileOperations
    {
        /// <summary>
        /// Writes the upload into fullPath under the file name the client sent. It either replaces
        /// the file or, when appendBytes is true, adds the bytes to its end. Returns true once
        /// written, and false when any step fails, including a path that EnsureInsideFolder
        /// rejects.
        /// </summary>
        public static async Task<bool> SaveToFile(this IFormFile file, string fullPath, HttpContext context,bool appendBytes = false)
        {
            try
            {
                var filePath = Path.Combine(fullPath, file.FileName);
                EnsureInsideFolder(fullPath, filePath);

                // The whole upload is buffered in memory before writing, so memory use grows with
                // the upload size.
                using (var memoryStream = new MemoryStream())
                {
                    await file.CopyToAsync(memoryStream);
                    var memoryBytes = memoryStream.ToArray();

                    if (!appendBytes)
                    {
                        IOFile.WriteAllBytes(filePath, memoryBytes);
                    }
                    else
                    {
                        // FileMode.Append creates the file if it does not exist, so the first
                        // appended chunk needs no separate create step.
                        using (FileStream stream = new FileStream(filePath, FileMode.Append))
                        {
                            stream.Write(memoryBytes, 0, memoryBytes.Length);
                            stream.Close();
                        }
                    }

                    return true;

                }
            }
            catch(Exception exception)
            {
                await exception.LogFlowsterException(context);
            }

            return false;
        }

        /// <summary>
        /// Extracts every entry of the archive at zipPath into extractFolder and returns their
        /// paths, prefixed with the folder's own name. Returns null when the archive does not exist
        /// or when any step throws. Entries extracted before the failure stay on disk.
        /// </summary>
        public static async Task<List<string>> ZipExtractToPath(this string zipPath, string extractFolder, HttpContext context,bool createEntriesFolder = false)
        {
            try
            {
                if (!IOFile.Exists(zipPath))
                {
                    return null;
                }

                if (!IODirectory.Exists(extractFolder))
                {
                    IODirectory.CreateDirectory(extractFolder);
                }

                var extractFolderInfo = new DirectoryInfo(extractFolder);
                // Code page 850 is only available in .NET Core after the code pages provider is
                // registered.
                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                Encoding encodingMode = Encoding.GetEncoding(850);

                var entries = new List<string>();

                // The encoding is passed as the entry name encoding, which is used to read entry
                // names that the archive does not flag as UTF-8.
                using (var archive = ZipFile.Open(zipPath, ZipArchiveMode.Read, encodingMode))
                {
                    foreach (var entry in archive.Entries)
                    {
                        var entryFullName = entry.FullName;
                        
                        // With createEntriesFolder, the archive's folder structure is recreated
                        // under extractFolder. Otherwise each file lands directly in extractFolder
                        // by its bare name, so same-named entries from different folders target
                        // the same file.
                        if (createEntriesFolder)
                        {
                            var directoryEntryPath = Path.GetDirectoryName(entryFullName);
                            var fullDirectoryEntryPath = Path.Combine(extractFolder, directoryEntryPath);
                            var entryFilePath = Path.Combine(fullDirectoryEntryPath, entry.Name);
                            // The check runs before any directory is created, so an entry such as
                            // ../x.txt fails without leaving a new folder outside extractFolder.
                            EnsureInsideFolder(extractFolder, entryFilePath);
                            
                            if (!IODirectory.Exists(fullDirectoryEntryPath))
                            {
                                IODirectory.CreateDirectory(fullDirectoryEntryPath);
                            }

                            // ExtractToFile is called without the overwrite flag, so an existing
                            // file at the target throws, and the whole call returns null.
                            entry.ExtractToFile(entryFilePath);
                        }
                        else
                        {
                            var entryFilePath = Path.Combine(extractFolder, entry.Name);
                            EnsureInsideFolder(extractFolder, entryFilePath);
                            entry.ExtractToFile(entryFilePath);
                        }

                        entries.Add(Path.Combine(extractFolderInfo.Name, entryFullName));
                    }
                }

                return entries;
            }
            catch (Exception exception)
            {
                await exception.LogFlowsterException(context);
            }

            return null;
        }

        /// <summary>
        /// Looks the type up by file extension in the ASP.NET Core default mapping. Falls back to
        /// application/octet-stream for unknown or missing extensions.
        /// </summary>
        public static async Task<string> GetMimeType(this FileInfo fileInfo, HttpContext context)
        {
            var provider = new FileExtensionContentTypeProvider();
            var fileName = fileInfo.FullName.ToLower();
            
            string contentType;
            if (!provider.TryGetContentType(fileName, out contentType))
            {
                contentType = "application/octet-stream";
            }

            return contentType;
        }

        /// <summary>
        /// Throws IOException unless path, once made absolute, lies under folder. A null or empty
        /// folder stands for the current directory.
        /// </summary>
        private static void EnsureInsideFolder(string folder, string path)
        {
            var basePath = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            // The trailing separator stops a sibling folder with the same prefix from passing. For
            // example, base C:\data\ rejects C:\data2\x.txt, which a bare C:\data would accept.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                basePath += Path.DirectorySeparatorChar;
            }

            var targetPath = Path.GetFullPath(path);
            // The comparison is ordinal and so case-sensitive: a path whose folder part is spelled
            // with different casing is rejected even where the file system ignores case.
            if (!targetPath.StartsWith(basePath, StringComparison.Ordinal))
            {
                throw new IOException("The path lies outside the target folder.");
            }
        }

    }
}
