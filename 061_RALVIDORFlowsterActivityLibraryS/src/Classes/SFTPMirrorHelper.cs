/*
 * Compares a local folder with a remote SFTP folder and copies the files that differ in one
 * direction. CompareDirectories lists both sides into dictionaries keyed by a backslash-separated
 * relative path, merges the keys, and marks each path as needing sync or not. PerformMirror then
 * goes through the marked results and uploads or downloads each one, creating folders as needed.
 * Both listings apply the same optional SFTPMirrorFilters, except that file patterns and attribute
 * rules are only checked on the local side. Neither step throws for unreadable folders or failed
 * transfers; these are skipped or reported through the progress callback.
 */
using RALVIDOR.Flowster.ActivityLibrary.SFTPMirror.Classes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Renci.SshNet;
using Renci.SshNet.Sftp;
using Renci.SshNet.Common;

namespace RALVIDOR.Flowster.ActivityLibrary.SFTPMirror.Classes
{
    /// <summary>
    /// Stateless helpers. The SftpClient passed in must already be connected, and the caller owns
    /// it.
    /// </summary>
    public static class SFTPMirrorHelper
    {
        /// <summary>
        /// Every path found on either side gets one result. A path needs sync when it is missing on
        /// one side, when the sizes differ, or when the write times differ by more than one second.
        /// </summary>
        public static List<FileComparisonResult> CompareDirectories(string localPath, string remotePath, SftpClient sftpClient, bool recursive, SFTPMirrorFilters filters = null)
        {
            var results = new List<FileComparisonResult>();

            // Get local files with filtering
            var localFiles = GetLocalFiles(localPath, recursive, filters);

            // Get remote files with filtering
            var remoteFiles = GetRemoteFiles(remotePath, sftpClient, recursive, filters);

            // Compare files
            var allPaths = localFiles.Keys.Union(remoteFiles.Keys).ToList();

            // Paths present on only one side keep size 0 and a default DateTime for the other
            // side. This never affects NeedsSync, because the existence checks decide first.
            foreach (var filePath in allPaths)
            {
                var comparison = new FileComparisonResult
                {
                    FilePath = filePath,
                    ExistsLocal = localFiles.ContainsKey(filePath),
                    ExistsRemote = remoteFiles.ContainsKey(filePath)
                };

                if (comparison.ExistsLocal)
                {
                    // Keys hold backslashes, so they are turned back into the local separator
                    // before the file is opened again to read its size and time.
                    var localFile = new FileInfo(Path.Combine(localPath, filePath.Replace('\\', Path.DirectorySeparatorChar)));
                    comparison.LocalSize = localFile.Length;
                    comparison.LocalModified = localFile.LastWriteTime;
                }

                if (comparison.ExistsRemote)
                {
                    var remoteFile = remoteFiles[filePath];
                    comparison.RemoteSize = remoteFile.Length;
                    comparison.RemoteModified = remoteFile.LastWriteTime;
                }

                // Determine sync action needed
                comparison.NeedsSync = !comparison.ExistsLocal || !comparison.ExistsRemote ||
                                      comparison.LocalSize != comparison.RemoteSize ||
                                      Math.Abs((comparison.LocalModified - comparison.RemoteModified).TotalSeconds) > 1;

                // Worked example: both sizes are 2048, local written at 10:00:00.8 and remote at
                // 10:00:01.5. The gap is 0.7 s, so NeedsSync is false and small timestamp rounding
                // does not cause a copy.
                results.Add(comparison);
            }

            return results;
        }

        /// <summary>
        /// direction is compared case-sensitively with "Upload" and "Download". Any other value, or
        /// a result whose source side is missing, is skipped without a message. Action is set only
        /// after a transfer succeeds, so failed or skipped items keep it null.
        /// </summary>
        public static void PerformMirror(List<FileComparisonResult> comparisons, string localPath, string remotePath,
            SftpClient sftpClient, string direction, bool mirrorMode, Action<string> progressCallback = null)
        {
            foreach (var comparison in comparisons.Where(c => c.NeedsSync))
            {
                var localFilePath = Path.Combine(localPath, comparison.FilePath.Replace('\\', Path.DirectorySeparatorChar));
                // The remote path is always joined with "/". For example, "/srv/in" and
                // "sub\a.txt" give "/srv/in/sub/a.txt".
                var remoteFilePath = remotePath + "/" + comparison.FilePath.Replace("\\", "/");

                try
                {
                    if (direction == "Upload" && comparison.ExistsLocal)
                    {
                        // Upload file
                        progressCallback?.Invoke($"Uploading: {comparison.FilePath}");

                        // Ensure remote directory exists
                        var remoteDirPath = Path.GetDirectoryName(remoteFilePath);
                        // Path.GetDirectoryName may return backslashes on Windows.
                        // EnsureRemoteDirectory turns them back into "/" before creating anything.
                        EnsureRemoteDirectory(remoteDirPath, sftpClient);

                        using (var fileStream = File.OpenRead(localFilePath))
                        {
                            // The true argument lets an existing remote file be overwritten.
                            sftpClient.UploadFile(fileStream, remoteFilePath, true);
                        }
                        comparison.Action = "Upload";
                    }
                    else if (direction == "Download" && comparison.ExistsRemote)
                    {
                        // Download file
                        progressCallback?.Invoke($"Downloading: {comparison.FilePath}");

                        // Ensure local directory exists
                        var localDirPath = Path.GetDirectoryName(localFilePath);
                        Directory.CreateDirectory(localDirPath);

                        // File.Create truncates an existing local file before the download writes
                        // into it.
                        using (var fileStream = File.Create(localFilePath))
                        {
                            sftpClient.DownloadFile(remoteFilePath, fileStream);
                        }
                        comparison.Action = "Download";
                    }
                }
                catch (Exception ex)
                {
                    // Errors are reported and the loop goes on, so one failed file does not stop
                    // the others.
                    progressCallback?.Invoke($"Error: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// A missing local folder gives an empty dictionary, and every remote file then counts as
        /// remote-only.
        /// </summary>
        private static Dictionary<string, FileInfo> GetLocalFiles(string localPath, bool recursive, SFTPMirrorFilters filters = null)
        {
            var files = new Dictionary<string, FileInfo>();

            if (!Directory.Exists(localPath)) return files;

            var searchOption = recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            var directoryInfo = new DirectoryInfo(localPath);

            // Get files with pattern filtering
            var filePatterns = GetFilePatterns(filters?.FilePattern);
            var allFiles = new List<FileInfo>();

            // Each pattern is searched on its own, and a bad pattern is dropped silently. With
            // "*.txt;a*", the file "a.txt" is found twice.
            foreach (var pattern in filePatterns)
            {
                try
                {
                    var patternFiles = directoryInfo.GetFiles(pattern, searchOption);
                    allFiles.AddRange(patternFiles);
                }
                catch
                {
                    // Skip invalid patterns
                }
            }

            // Remove duplicates and apply filters
            var uniqueFiles = allFiles.GroupBy(f => f.FullName).Select(g => g.First());

            // Grouping by full name keeps one FileInfo for files found by several patterns.
            foreach (var fileInfo in uniqueFiles)
            {
                // Apply additional filters
                if (filters != null && HasActiveFilters(filters))
                {
                    if (!PassesFilters(fileInfo, filters))
                        continue;
                }

                // e.g. "C:\data" and "C:\data\sub\a.txt" give "sub\a.txt". TrimStart copes with
                // localPath given with or without a trailing separator; the key keeps backslashes on every
                // platform, as the remote side gives them.
                var relativePath = fileInfo.FullName.Substring(localPath.Length).TrimStart(Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar, '\\');
                files[relativePath] = fileInfo;
            }

            return files;
        }

        /// <summary>
        /// Returns an empty dictionary if listing fails at any level.
        /// </summary>
        private static Dictionary<string, ISftpFile> GetRemoteFiles(string remotePath, SftpClient sftpClient, bool recursive, SFTPMirrorFilters filters = null)
        {
            var files = new Dictionary<string, ISftpFile>();

            try
            {
                GetRemoteFilesRecursive(remotePath, remotePath, sftpClient, files, recursive, filters);
            }
            catch (Exception)
            {
                // Remote path might not exist or access denied
            }

            return files;
        }

        /// <summary>
        /// Fills files in place while walking down. basePath stays fixed so that each key is
        /// relative to the starting folder.
        /// </summary>
        private static void GetRemoteFilesRecursive(string basePath, string currentPath, SftpClient sftpClient,
            Dictionary<string, ISftpFile> files, bool recursive, SFTPMirrorFilters filters = null)
        {
            try
            {
                var directory = sftpClient.ListDirectory(currentPath);

                // Skipping names that start with "." drops the "." and ".." entries, which would
                // otherwise recurse forever. It also skips dot-named files and folders.
                foreach (var item in directory.Where(i => !i.Name.StartsWith(".")))
                {
                    if (item.IsRegularFile)
                    {
                        // Apply filters to remote files
                        if (filters == null || !HasActiveFilters(filters) || PassesRemoteFilters(item, filters))
                        {
                            // With basePath "/srv/in", the item "/srv/in/sub/a.txt" becomes
                            // "sub/a.txt" and then the key "sub\a.txt", which matches the local
                            // key for the same file.
                            var relativePath = item.FullName.Substring(basePath.Length).TrimStart('/');
                            var windowsPath = relativePath.Replace("/", "\\");
                            files[windowsPath] = item;
                        }
                    }
                    else if (item.IsDirectory && recursive)
                    {
                        GetRemoteFilesRecursive(basePath, item.FullName, sftpClient, files, recursive, filters);
                    }
                }
            }
            catch (Exception)
            {
                // Skip inaccessible directories
            }
        }

        /// <summary>
        /// Walks down the path one segment at a time and creates each missing level. Failures at a
        /// level are ignored, so the upload that follows reports any real problem.
        /// </summary>
        private static void EnsureRemoteDirectory(string remoteDirPath, SftpClient sftpClient)
        {
            if (string.IsNullOrEmpty(remoteDirPath)) return;

            var parts = remoteDirPath.Replace('\\', '/').Split('/');
            var currentPath = "";

            foreach (var part in parts)
            {
                if (string.IsNullOrEmpty(part)) continue;

                // The rebuilt path always starts at "/". For example, "srv/in" is checked as
                // "/srv" and then "/srv/in".
                currentPath += "/" + part;
                try
                {
                    if (!sftpClient.Exists(currentPath))
                    {
                        sftpClient.CreateDirectory(currentPath);
                    }
                }
                catch (Exception)
                {
                    // Directory might already exist or access denied
                }
            }
        }

        /// <summary>
        /// Separators ';', ',' and '|' may be mixed. "*.txt; *.pdf,,|*.doc" gives three patterns,
        /// and empty or blank input falls back to "*".
        /// </summary>
        private static string[] GetFilePatterns(string filePattern)
        {
            if (string.IsNullOrEmpty(filePattern))
                return new[] { "*" };

            var patterns = filePattern.Split(new[] { ';', ',', '|' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Trim())
                .Where(p => !string.IsNullOrEmpty(p))
                .ToArray();

            return patterns.Length > 0 ? patterns : new[] { "*" };
        }

        /// <summary>
        /// FilePattern is not checked here. GetLocalFiles handles it through GetFilePatterns.
        /// </summary>
        private static bool HasActiveFilters(SFTPMirrorFilters filters)
        {
            return filters.OlderThanDays.HasValue ||
                   filters.NewerThanDays.HasValue ||
                   filters.LargerThanMB.HasValue ||
                   filters.SmallerThanMB.HasValue ||
                   !string.IsNullOrEmpty(filters.IncludeAttributes) ||
                   !string.IsNullOrEmpty(filters.ExcludeAttributes);
        }

        /// <summary>
        /// The rules are combined with AND, and the first rule that fails rejects the file.
        /// Boundary values pass: a file exactly at a cutoff time or size limit is kept.
        /// </summary>
        private static bool PassesFilters(FileInfo fileInfo, SFTPMirrorFilters filters)
        {
            // Date filters
            if (filters.OlderThanDays.HasValue)
            {
                // OlderThanDays 30 keeps only files last written 30 or more days before now. A
                // file written 10 days ago is rejected.
                var cutoffDate = DateTime.Now.AddDays(-filters.OlderThanDays.Value);
                if (fileInfo.LastWriteTime > cutoffDate) return false;
            }

            if (filters.NewerThanDays.HasValue)
            {
                var cutoffDate = DateTime.Now.AddDays(-filters.NewerThanDays.Value);
                if (fileInfo.LastWriteTime < cutoffDate) return false;
            }

            // Size filters
            if (filters.LargerThanMB.HasValue)
            {
                // Megabytes here are 1024 × 1024 bytes. LargerThanMB 1.5 gives 1572864 bytes, and
                // the fraction is cut off when cast to long.
                var minSizeBytes = (long)(filters.LargerThanMB.Value * 1024 * 1024);
                if (fileInfo.Length < minSizeBytes) return false;
            }

            if (filters.SmallerThanMB.HasValue)
            {
                var maxSizeBytes = (long)(filters.SmallerThanMB.Value * 1024 * 1024);
                if (fileInfo.Length > maxSizeBytes) return false;
            }

            // Attribute filters
            if (!string.IsNullOrEmpty(filters.IncludeAttributes))
            {
                var requiredAttributes = ParseAttributes(filters.IncludeAttributes);
                // Include passes when any one of the listed attributes is set. If no listed name
                // parses, the mask is 0 and every file is rejected.
                if ((fileInfo.Attributes & requiredAttributes) == 0) return false;
            }

            if (!string.IsNullOrEmpty(filters.ExcludeAttributes))
            {
                var excludedAttributes = ParseAttributes(filters.ExcludeAttributes);
                // Exclude rejects a file if any listed attribute is set on it.
                if ((fileInfo.Attributes & excludedAttributes) != 0) return false;
            }

            return true;
        }

        /// <summary>
        /// Remote items carry only a time and a length here, so only the date and size rules apply.
        /// </summary>
        private static bool PassesRemoteFilters(ISftpFile sftpFile, SFTPMirrorFilters filters)
        {
            // Date filters
            if (filters.OlderThanDays.HasValue)
            {
                var cutoffDate = DateTime.Now.AddDays(-filters.OlderThanDays.Value);
                if (sftpFile.LastWriteTime > cutoffDate) return false;
            }

            if (filters.NewerThanDays.HasValue)
            {
                var cutoffDate = DateTime.Now.AddDays(-filters.NewerThanDays.Value);
                if (sftpFile.LastWriteTime < cutoffDate) return false;
            }

            // Size filters
            if (filters.LargerThanMB.HasValue)
            {
                var minSizeBytes = (long)(filters.LargerThanMB.Value * 1024 * 1024);
                if (sftpFile.Length < minSizeBytes) return false;
            }

            if (filters.SmallerThanMB.HasValue)
            {
                var maxSizeBytes = (long)(filters.SmallerThanMB.Value * 1024 * 1024);
                if (sftpFile.Length > maxSizeBytes) return false;
            }

            // Attribute filters are not applied to remote files

            return true;
        }

        /// <summary>
        /// Names are matched case-insensitively, and unknown names are ignored. "readonly, Hidden"
        /// gives ReadOnly | Hidden.
        /// </summary>
        private static FileAttributes ParseAttributes(string attributeString)
        {
            FileAttributes result = 0;
            var attributes = attributeString.Split(',');

            foreach (var attr in attributes)
            {
                if (Enum.TryParse<FileAttributes>(attr.Trim(), true, out var fileAttr))
                {
                    result |= fileAttr;
                }
            }

            return result;
        }
    }

    /// <summary>
    /// Serializable, with an expandable converter so that a property grid can show its members as
    /// nested entries.
    /// </summary>
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class SFTPMirrorFilters
    {
        /// <summary>
        /// One or more wildcard patterns separated by ';', ',' or '|'. Null or empty means "*".
        /// </summary>
        public string FilePattern { get; set; }
        /// <summary>
        /// Comma-separated FileAttributes names, in the form that ParseAttributes and the dialog
        /// read.
        /// </summary>
        public string IncludeAttributes { get; set; }
        public string ExcludeAttributes { get; set; }
        /// <summary>
        /// A null value in this or any of the numeric fields below turns that rule off.
        /// </summary>
        public int? OlderThanDays { get; set; }
        public int? NewerThanDays { get; set; }
        /// <summary>
        /// Measured in megabytes of 1024 × 1024 bytes.
        /// </summary>
        public double? LargerThanMB { get; set; }
        public double? SmallerThanMB { get; set; }
    }

    /// <summary>
    /// One row per relative path from CompareDirectories, later updated by PerformMirror.
    /// </summary>
    public class FileComparisonResult
    {
        /// <summary>
        /// Relative path with backslash separators on every platform.
        /// </summary>
        public string FilePath { get; set; }
        public bool ExistsLocal { get; set; }
        public bool ExistsRemote { get; set; }
        public long LocalSize { get; set; }
        public long RemoteSize { get; set; }
        public DateTime LocalModified { get; set; }
        public DateTime RemoteModified { get; set; }
        public bool NeedsSync { get; set; }
        /// <summary>
        /// Set to "Upload" or "Download" only after a transfer succeeds. Otherwise it stays null.
        /// </summary>
        public string Action { get; set; }
    }
}
