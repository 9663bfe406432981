using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace RALVIDOR.Flowster.ActivityLibrary.SMBMirror.Classes
{
    /// <summary>
    /// Compares a source folder with a target folder (local or UNC) and copies source files that
    /// are missing or differ to the target; in mirror mode, target files that the source lacks are
    /// deleted. Relative paths pair the two sides. A UNC path with credentials is connected first.
    /// </summary>
    public static class SMBMirrorHelper
    {
        public static List<FileComparisonResult> CompareDirectories(string sourcePath, string targetPath, bool recursive,
            NetworkCredential sourceCredentials, NetworkCredential targetCredentials, SMBMirrorFilters filters = null)
        {
            if (string.IsNullOrEmpty(sourcePath))
                throw new ArgumentException("Source path is required");
            if (string.IsNullOrEmpty(targetPath))
                throw new ArgumentException("Target path is required");

            using (NetworkShare.Connect(sourcePath, sourceCredentials))
            using (NetworkShare.Connect(targetPath, targetCredentials))
            {
                if (!Directory.Exists(sourcePath))
                    throw new DirectoryNotFoundException($"Source path '{sourcePath}' not found");

                var sourceFiles = GetFiles(sourcePath, recursive, filters);
                var targetFiles = GetFiles(targetPath, recursive, filters);

                var results = new List<FileComparisonResult>();
                foreach (var filePath in sourceFiles.Keys.Union(targetFiles.Keys))
                {
                    var comparison = new FileComparisonResult
                    {
                        FilePath = filePath,
                        ExistsInSource = sourceFiles.ContainsKey(filePath),
                        ExistsInTarget = targetFiles.ContainsKey(filePath)
                    };
                    if (comparison.ExistsInSource)
                    {
                        comparison.SourceSize = sourceFiles[filePath].Length;
                        comparison.SourceModified = sourceFiles[filePath].LastWriteTime;
                    }
                    if (comparison.ExistsInTarget)
                    {
                        comparison.TargetSize = targetFiles[filePath].Length;
                        comparison.TargetModified = targetFiles[filePath].LastWriteTime;
                    }
                    comparison.NeedsSync = !comparison.ExistsInSource || !comparison.ExistsInTarget ||
                                           comparison.SourceSize != comparison.TargetSize ||
                                           Math.Abs((comparison.SourceModified - comparison.TargetModified).TotalSeconds) > 1;
                    results.Add(comparison);
                }
                return results;
            }
        }

        /// <summary>
        /// Reports "Copying: path" and "Deleting: path" before each step, and "Error: message" for
        /// a step that fails (the others go on).
        /// </summary>
        public static void PerformMirror(List<FileComparisonResult> comparisons, string sourcePath, string targetPath, bool mirrorMode,
            NetworkCredential sourceCredentials, NetworkCredential targetCredentials, Action<string> progressCallback = null)
        {
            using (NetworkShare.Connect(sourcePath, sourceCredentials))
            using (NetworkShare.Connect(targetPath, targetCredentials))
            {
                foreach (var comparison in comparisons.Where(c => c.NeedsSync))
                {
                    var sourceFile = Path.Combine(sourcePath, comparison.FilePath);
                    var targetFile = Path.Combine(targetPath, comparison.FilePath);
                    try
                    {
                        if (comparison.ExistsInSource)
                        {
                            progressCallback?.Invoke($"Copying: {comparison.FilePath}");
                            Directory.CreateDirectory(Path.GetDirectoryName(targetFile));
                            File.Copy(sourceFile, targetFile, true);
                            File.SetLastWriteTimeUtc(targetFile, File.GetLastWriteTimeUtc(sourceFile));
                            comparison.Action = "Copy";
                        }
                        else if (mirrorMode)
                        {
                            progressCallback?.Invoke($"Deleting: {comparison.FilePath}");
                            File.SetAttributes(targetFile, FileAttributes.Normal);
                            File.Delete(targetFile);
                            comparison.Action = "Delete";
                        }
                    }
                    catch (Exception ex)
                    {
                        progressCallback?.Invoke($"Error: {ex.Message}");
                    }
                }
            }
        }

        private static Dictionary<string, FileInfo> GetFiles(string path, bool recursive, SMBMirrorFilters filters)
        {
            var files = new Dictionary<string, FileInfo>();
            if (!Directory.Exists(path))
                return files;

            var root = new DirectoryInfo(path).FullName.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            var excluded = Patterns(filters?.ExcludeFilePattern, null).Select(Wildcard).ToList();
            var searchOption = recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;

            foreach (var pattern in Patterns(filters?.FilePattern, "*"))
            {
                foreach (var file in new DirectoryInfo(root).GetFiles(pattern, searchOption))
                {
                    if (excluded.Any(x => x.IsMatch(file.Name)) || (filters != null && !PassesFilters(file, filters)))
                        continue;
                    files[file.FullName.Substring(root.Length + 1)] = file;
                }
            }
            return files;
        }

        private static IEnumerable<string> Patterns(string patterns, string whenEmpty)
        {
            var list = (patterns ?? "").Split(new[] { ';', ',', '|' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Trim()).Where(p => p.Length > 0).ToList();
            if (list.Count == 0 && whenEmpty != null)
                list.Add(whenEmpty);
            return list;
        }

        private static Regex Wildcard(string pattern)
        {
            return new Regex("^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase);
        }

        private static bool PassesFilters(FileInfo file, SMBMirrorFilters filters)
        {
            // Day counts run from the start of today: Newer than 0 days keeps today's files.
            if (filters.OlderThanDays.HasValue && file.LastWriteTime > DateTime.Today.AddDays(-filters.OlderThanDays.Value))
                return false;
            if (filters.NewerThanDays.HasValue && file.LastWriteTime < DateTime.Today.AddDays(-filters.NewerThanDays.Value))
                return false;
            if (filters.LargerThanMB.HasValue && file.Length < (long)(filters.LargerThanMB.Value * 1024 * 1024))
                return false;
            if (filters.SmallerThanMB.HasValue && file.Length > (long)(filters.SmallerThanMB.Value * 1024 * 1024))
                return false;
            if (!string.IsNullOrEmpty(filters.IncludeAttributes) && (file.Attributes & ParseAttributes(filters.IncludeAttributes)) == 0)
                return false;
            if (!string.IsNullOrEmpty(filters.ExcludeAttributes) && (file.Attributes & ParseAttributes(filters.ExcludeAttributes)) != 0)
                return false;
            return true;
        }

        private static FileAttributes ParseAttributes(string attributes)
        {
            FileAttributes result = 0;
            foreach (var name in attributes.Split(','))
            {
                if (Enum.TryParse(name.Trim(), true, out FileAttributes attribute))
                    result |= attribute;
            }
            return result;
        }

        /// <summary>
        /// A connection to the share of a UNC path with the given credentials (Windows networking),
        /// dropped on Dispose. Local paths, or no credentials, need none.
        /// </summary>
        private sealed class NetworkShare : IDisposable
        {
            private readonly string share;

            private NetworkShare(string share)
            {
                this.share = share;
            }

            public static IDisposable Connect(string path, NetworkCredential credentials)
            {
                if (credentials == null || path == null || !path.StartsWith(@"\\"))
                    return null;

                var parts = path.TrimStart('\\').Split('\\');
                var share = @"\\" + parts[0] + (parts.Length > 1 ? @"\" + parts[1] : "");
                var resource = new NetResource { Type = 1, RemoteName = share };
                var user = string.IsNullOrEmpty(credentials.Domain) ? credentials.UserName : credentials.Domain + @"\" + credentials.UserName;
                int result = WNetAddConnection2(resource, credentials.Password, user, 0);
                if (result != 0 && result != 1219)
                    throw new Win32Exception(result, $"Connecting to '{share}' failed");
                return new NetworkShare(share);
            }

            public void Dispose()
            {
                WNetCancelConnection2(share, 0, true);
            }

            [StructLayout(LayoutKind.Sequential)]
            private class NetResource
            {
                public int Scope;
                public int Type;
                public int DisplayType;
                public int Usage;
                public string LocalName;
                public string RemoteName;
                public string Comment;
                public string Provider;
            }

            [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
            private static extern int WNetAddConnection2(NetResource netResource, string password, string username, int flags);

            [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
            private static extern int WNetCancelConnection2(string name, int flags, bool force);
        }
    }
}
