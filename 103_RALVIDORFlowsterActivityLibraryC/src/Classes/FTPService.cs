using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication.Classes
{
  public class FTPService
  {
    /// <summary>
    /// These hold the TripleDES ciphertext of the connection values, not the plain text; each
    /// request decrypts them into locals of the same name, which is why the methods read them
    /// through this.
    /// </summary>
    private string username;
    private string password;
    private string host;

		/// <summary>
		/// Points at the request in flight; it is reassigned by each operation and nulled in its
		/// finally, so it holds nothing between calls.
		/// </summary>
		private FtpWebRequest ftpRequest = null;

		/// <summary>
		/// Must be called before any other operation, since every request decrypts these fields;
		/// calling it again simply replaces the stored connection.
		/// </summary>
		internal void FTPConnection(string _host, string _username, string _password)
		{
			username = Encrypt.TripleDES(_username, Globals.GetString(Globals.lsb));
			password = Encrypt.TripleDES(_password, Globals.GetString(Globals.lsb));
			host = Encrypt.TripleDES(_host, Globals.GetString(Globals.lsb));
		}

		/// <summary>
		/// Sends localFile into remoteFolder under the same file name, because only
		/// Path.GetFileName of the local path goes into the URI.
		/// </summary>
		internal void upload(string remoteFolder, string localFile)
    {
			try
			{
				string username = Decrypt.TripleDES(this.username, Globals.GetString(Globals.lsb));
				string password = Decrypt.TripleDES(this.password, Globals.GetString(Globals.lsb));
				string host = Decrypt.TripleDES(this.host, Globals.GetString(Globals.lsb));

        ftpRequest = (FtpWebRequest)WebRequest.Create("ftp://" + host + "/" + remoteFolder + "/" + Path.GetFileName(localFile));
				ftpRequest.Credentials = new NetworkCredential(username, password); ;
				ftpRequest.UseBinary = true;
				ftpRequest.UsePassive = true;
				ftpRequest.KeepAlive = true;
        // -1 is Timeout.Infinite, so a long upload is not cut off by the request timeout.
        ftpRequest.Timeout = -1;
				ftpRequest.Method = WebRequestMethods.Ftp.UploadFile;
        using (var requestStream = ftpRequest.GetRequestStream())
        {
          using (var fileStream = File.OpenRead(localFile))
          {
            // The buffer is the full file length, so the whole file is held in memory; for a
            // 10240-byte file the first Read usually returns 10240, that chunk is written, and the
            // next Read returns 0 and ends the loop.
            byte[] fileContents = new byte[fileStream.Length];
            int bytesRead = fileStream.Read(fileContents, 0, fileContents.Length);

            try
            {
              while (bytesRead != 0)
              {
                requestStream.Write(fileContents, 0, bytesRead);
                bytesRead = fileStream.Read(fileContents, 0, fileContents.Length);
              }
            }
            catch (Exception ex)
            {
              throw ex;
            }
          }
        }
			}
			catch (WebException webex)
			{
				// Turns the FTP failure into an Exception whose message is the server's reply
				// text, so callers see the FTP status instead of a WebException.
				throw new Exception(((FtpWebResponse)webex.Response).StatusDescription);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally
			{
				// Clearing the field here leaves it null after every call, whether it succeeded or
				// threw.
				ftpRequest = null;
			}
    }

		/// <summary>
		/// Resumes an upload: it looks up how many bytes of the same-named file already exist in
		/// remoteFolder, then sends APPE with only the local bytes past that count, so the remote
		/// copy is taken to be an exact prefix of the local file.
		/// </summary>
		internal void append(string remoteFolder, string localFile)
		{
			try
			{
				string username = Decrypt.TripleDES(this.username, Globals.GetString(Globals.lsb));
				string password = Decrypt.TripleDES(this.password, Globals.GetString(Globals.lsb));
				string host = Decrypt.TripleDES(this.host, Globals.GetString(Globals.lsb));

        // Scans the formatted lines from directoryListDetailed for the entry whose "Filename:"
        // part equals the local file name and parses its "Size: N bytes" value; no match, or a
        // size that does not parse, gives 0 and the whole file is appended. The name pattern
        // accepts only letters, digits, space, hyphen, dot and underscore, so other names never
        // match.
        int fileSize = int.TryParse((from f in directoryListDetailed(remoteFolder).Where(f => Regex.Match(f, "Filename: (?<name>[ 0-9A-Za-z\\-._]*) Type:").Groups["name"].Value.Trim().Equals(Path.GetFileName(localFile))) select Regex.Match(f, "Size: (?<size>[ 0-9]*) bytes").Groups["size"].Value.Trim()).FirstOrDefault(), out fileSize) ? fileSize : 0;

				ftpRequest = (FtpWebRequest)WebRequest.Create("ftp://" + host + "/" + remoteFolder + "/" + Path.GetFileName(localFile));
				ftpRequest.Credentials = new NetworkCredential(username, password); ;
				ftpRequest.UseBinary = true;
				ftpRequest.UsePassive = true;
				ftpRequest.KeepAlive = true;
				ftpRequest.Timeout = -1;
        ftpRequest.Method = WebRequestMethods.Ftp.AppendFile;

				using (var requestStream = ftpRequest.GetRequestStream())
				{
					using (var fileStream = File.OpenRead(localFile))
					{
            try
            {
              // Reads the whole local file into one buffer; the loop repeats Read until bytesLeft
              // reaches 0 or Read returns 0.
              byte[] fileContents = new byte[fileStream.Length];

              var bytesLeft = (int)fileStream.Length;

              var numBytes = fileSize;
              while (bytesLeft > 0)
              {
                int bytesRead = fileStream.Read(fileContents, 0, bytesLeft);
                if (bytesRead == 0)
                  break;
                else
                {
                  numBytes += bytesRead;
                  bytesLeft -= bytesRead;
                }
              }

              // Skips the bytes the server already has: with 400 bytes remote and a 1000-byte
              // local file, bytes 400 to 999 (600 bytes) are written. A local file shorter than
              // the remote size makes the count negative, and Write throws.
              int _numBytes = fileContents.Length - fileSize;
              requestStream.Write(fileContents, fileSize, _numBytes);
            }
            catch (Exception)
            {
              throw;
            }
					}
				}
			}
			catch (WebException webex)
			{
				throw new Exception(((FtpWebResponse)webex.Response).StatusDescription);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				ftpRequest = null;
			}
		}
    
		/// <summary>
		/// Issues MKD for a path relative to the host root; the response is only opened and closed
		/// so the command runs, and a refusal by the server arrives as an Exception with the
		/// server's message.
		/// </summary>
		internal void createDirectory(string newDirectory)
    {
			try
			{
				string username = Decrypt.TripleDES(this.username, Globals.GetString(Globals.lsb));
				string password = Decrypt.TripleDES(this.password, Globals.GetString(Globals.lsb));
				string host = Decrypt.TripleDES(this.host, Globals.GetString(Globals.lsb));

				ftpRequest = (FtpWebRequest)WebRequest.Create("ftp://" + host + "/" + newDirectory);
				ftpRequest.Credentials = new NetworkCredential(username, password);
				ftpRequest.UseBinary = true;
				ftpRequest.UsePassive = true;
				ftpRequest.KeepAlive = true;
				ftpRequest.Method = WebRequestMethods.Ftp.MakeDirectory;
				using (var resp = (FtpWebResponse)ftpRequest.GetResponse())
				{
					resp.Close();
				}
			}
			catch (WebException webex)
			{
				throw new Exception(((FtpWebResponse)webex.Response).StatusDescription);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				ftpRequest = null;
			}
    }

		/// <summary>
		/// Issues DELE for a path relative to the host root; deleteFolder relies on this throwing
		/// for a directory so it can tell folders from files.
		/// </summary>
		internal void deleteFile(string filePath)
    {
			try
			{
				string username = Decrypt.TripleDES(this.username, Globals.GetString(Globals.lsb));
				string password = Decrypt.TripleDES(this.password, Globals.GetString(Globals.lsb));
				string host = Decrypt.TripleDES(this.host, Globals.GetString(Globals.lsb));

				ftpRequest = (FtpWebRequest)WebRequest.Create("ftp://" + host + "/" + filePath);
				ftpRequest.Credentials = new NetworkCredential(username, password);
				ftpRequest.UseBinary = true;
				ftpRequest.UsePassive = true;
				ftpRequest.KeepAlive = true;
				ftpRequest.Method = WebRequestMethods.Ftp.DeleteFile;
				using (var resp = (FtpWebResponse)ftpRequest.GetResponse())
				{
					resp.Close();
				}
			}
			catch (WebException webex)
			{
				throw new Exception(((FtpWebResponse)webex.Response).StatusDescription);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				ftpRequest = null;
			}
    }

    /// <summary>
    /// Treats a path as a directory when it can be listed, unless the listing holds a single name
    /// that is contained in the path itself, which is how a listing of a plain file comes back; any
    /// error yields false. Each test sends its own listing request, so one call can reach the
    /// server three times.
    /// </summary>
    private bool IsDirectory(string directoryName)
    {
      try
      {
        if (directoryListNames(directoryName).Length == 1 && directoryName.Contains(directoryListNames(directoryName)[0]))
          return false;

        return directoryListNames(directoryName) != null;
      }
      catch
      {
        return false;
      }
    }
		/// <summary>
		/// Delete a folder if no child items exist. 
		/// If child items exist then delete those too.
		/// </summary>
		/// <param name="folderPath">Directory/folder path to delete</param>
		/// <param name="delChildren">Whether child items are deleted first</param>
		internal void deleteFolder(string folderPath, bool delChildren)
    {
			try
			{
				string username = Decrypt.TripleDES(this.username, Globals.GetString(Globals.lsb));
				string password = Decrypt.TripleDES(this.password, Globals.GetString(Globals.lsb));
				string host = Decrypt.TripleDES(this.host, Globals.GetString(Globals.lsb));

				// Each entry is tried as a file first, and only when DELE fails is it treated as a
				// subfolder and removed recursively, so the folder is emptied before RMD is sent.
				// An empty folder lists as an empty array and goes straight to RMD.
				if (delChildren)
				{
					foreach (var dir in directoryListNames(folderPath))
					{
            try
            {
              deleteFile(folderPath + "/" + dir);
            }
            catch
            {
              // The nested call ends by nulling ftpRequest, which does not matter here because the
              // parent assigns a new request before it uses the field again.
              deleteFolder(folderPath + "/" + dir, delChildren);
            }
					}
          ftpRequest = (FtpWebRequest)WebRequest.Create("ftp://" + host + "/" + folderPath + "/");
          ftpRequest.Credentials = new NetworkCredential(username, password);
          ftpRequest.UseBinary = true;
          ftpRequest.UsePassive = true;
          ftpRequest.KeepAlive = true;
          ftpRequest.Method = WebRequestMethods.Ftp.RemoveDirectory;
          using (var resp = (FtpWebResponse)ftpRequest.GetResponse())
          {
            resp.Close();
          }
				}
        else
        {
          // Without delChildren only RMD is sent, so whether a non-empty folder goes is left to
          // the server, and a refusal surfaces as an Exception.
          ftpRequest = (FtpWebRequest)WebRequest.Create("ftp://" + host + "/" + folderPath);
          ftpRequest.Credentials = new NetworkCredential(username, password);
          ftpRequest.UseBinary = true;
          ftpRequest.UsePassive = true;
          ftpRequest.KeepAlive = true;
          ftpRequest.Method = WebRequestMethods.Ftp.RemoveDirectory;
          using (var resp = (FtpWebResponse)ftpRequest.GetResponse())
          {
            resp.Close();
          }
        }
			}
			catch (WebException webex)
			{
        throw new Exception(((FtpWebResponse)webex.Response).StatusDescription);
			}
			catch (Exception ex)
			{
        throw ex;
			}
			finally
			{
				ftpRequest = null;
			}
    }


    /// <summary>
    /// Saves the remote file into localFolder under its last path segment; FileInfo is used only to
    /// split that name off the remote path, so "pub/data/a.txt" is written as a.txt inside
    /// localFolder.
    /// </summary>
    internal void download(string remoteFile, string localFolder)
    {
			try
			{
				string username = Decrypt.TripleDES(this.username, Globals.GetString(Globals.lsb));
				string password = Decrypt.TripleDES(this.password, Globals.GetString(Globals.lsb));
				string host = Decrypt.TripleDES(this.host, Globals.GetString(Globals.lsb));

				FileInfo fileInf = new FileInfo(remoteFile);
				
				ftpRequest = (FtpWebRequest)WebRequest.Create("ftp://" + host + "/" + remoteFile);
				ftpRequest.Credentials = new NetworkCredential(username, password);
				ftpRequest.UseBinary = true;
				ftpRequest.UsePassive = true;
				ftpRequest.KeepAlive = true;
				ftpRequest.Method = WebRequestMethods.Ftp.DownloadFile;

				using (var response = (FtpWebResponse)ftpRequest.GetResponse())
				{
          using (Stream rs = response.GetResponseStream())
					{
            using (Stream ws = File.OpenWrite(System.IO.Path.Combine(localFolder, fileInf.Name)))
						{
							CopyStream(rs, ws);
						}
					}
        }
			}
			catch (WebException webex)
			{
        throw new Exception(((FtpWebResponse)webex.Response).StatusDescription);
			}
			catch (Exception ex)
			{
        throw ex;
			}
			finally
			{
				ftpRequest = null;
			}
		}

		/// <summary>
		/// Copies in 8192-byte chunks until Read returns 0, so neither stream's length has to be
		/// known in advance.
		/// </summary>
		internal static void CopyStream(Stream input, Stream output)
		{
			byte[] buffer = new byte[8192];

			int bytesRead;
			while ((bytesRead = input.Read(buffer, 0, buffer.Length)) > 0)
			{
				output.Write(buffer, 0, bytesRead);
			}
		}

		/// <summary>
		/// Gets list of files and folders in a remote folder.
		/// </summary>
		/// <param name="directory">Remote path of folder</param>
		/// <returns>An array of file and folder names</returns>
		internal string[] directoryListNames(string directory)
    {
			try
			{
				string username = Decrypt.TripleDES(this.username, Globals.GetString(Globals.lsb));
				string password = Decrypt.TripleDES(this.password, Globals.GetString(Globals.lsb));
				string host = Decrypt.TripleDES(this.host, Globals.GetString(Globals.lsb));

				// Sends NLST to the folder URI with a trailing slash; each reply line is cut to
				// its text after the last '/', so a server that returns paths such as
				// "pub/data/a.txt" still yields "a.txt".
				ftpRequest = (FtpWebRequest)WebRequest.Create("ftp://" + host + "/" + directory + "/");
				ftpRequest.Credentials = new NetworkCredential(username, password);
				ftpRequest.UseBinary = true;
				ftpRequest.UsePassive = true;
				ftpRequest.KeepAlive = true;
				ftpRequest.Method = WebRequestMethods.Ftp.ListDirectory;

				using (var response = (FtpWebResponse)ftpRequest.GetResponse())
				{
					using (Stream responseStream = response.GetResponseStream())
					{
						using (StreamReader reader = new StreamReader(responseStream))
						{
							string names = string.Empty;

							try
							{
								while (reader.Peek() != -1)
								{
									string tmpName = reader.ReadLine().Split('/').LastOrDefault();

									if (tmpName == null)
										return new string[0];

									if (!tmpName.Equals(".") 
										&& !tmpName.Equals("..")) //ignore the Linux special folders
									{
										names += (tmpName + "|");
									}
								}
								// An empty listing, or one holding only "." and "..", returns an
								// empty array rather than an array with one empty string.
								if (names.Contains("|"))
									//remove the trailing | (pipe) character
									names = names.Remove(names.Length - 1);
								else
									return new string[0];
							}
							catch(Exception e)
							{
								throw e;
							}
							try
							{
								return names.Split("|".ToCharArray());
							}
							catch(Exception e)
							{
								throw e;
							}
						}
					}
				}
			}
			catch (WebException webex)
			{
				throw new Exception(((FtpWebResponse)webex.Response).StatusDescription);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				ftpRequest = null;
			}
    }

		/// <summary>
		/// Gets detailed list of files and folders on a remote folder.
		/// </summary>
		/// <param name="directory">Remote path of folder</param>
		/// <returns>An array of file and folder details.</returns>
		internal string[] directoryListDetailed(string directory)
    {
			try
			{
				string username = Decrypt.TripleDES(this.username, Globals.GetString(Globals.lsb));
				string password = Decrypt.TripleDES(this.password, Globals.GetString(Globals.lsb));
				string host = Decrypt.TripleDES(this.host, Globals.GetString(Globals.lsb));

				// Sends LIST to the folder without a trailing slash; each reply line is rewritten
				// into the "Filename: ... Size: N bytes ..." text that append parses, so that
				// format and append's patterns must change together.
				ftpRequest = (FtpWebRequest)WebRequest.Create("ftp://" + host + "/" + directory);
				ftpRequest.Credentials = new NetworkCredential(username, password);
				ftpRequest.UseBinary = true;
				ftpRequest.UsePassive = true;
				ftpRequest.KeepAlive = true;
				ftpRequest.Method = WebRequestMethods.Ftp.ListDirectoryDetails;

				using (var response = (FtpWebResponse)ftpRequest.GetResponse())
				{
					using (Stream responseStream = response.GetResponseStream())
					{
						using (StreamReader reader = new StreamReader(responseStream))
						{
							string names = string.Empty;

							try
							{
								while (reader.Peek() != -1)
								{
									string tmpName = reader.ReadLine();
									// The last space-separated word screens out "." and ".." and
									// lines ending in a space before the regex parse.
									string lastWord = tmpName.Split(' ').Last();

									if (!lastWord.Equals(".") 
										&& !lastWord.Equals("..")
										&& !string.IsNullOrEmpty(lastWord)) //ignore the Linux special folders
									{
										// The columns of a Unix-style listing are padded with runs of spaces.
										string right = Regex.Match(tmpName, "(?<right>[drswx\\-]{10}) +(?<type>[0-9]+) +(?<user>[0-9A-Za-z]*) +(?<server>[0-9A-Za-z]*) +(?<size>[0-9]*) (?<date>[ 0-9A-Za-z:]*) (?<name>.*)").Groups["right"].Value.Trim();
										// "File" only when the link count column is "1"; "2" gives
										// "Folder".
										string type = Regex.Match(tmpName, "(?<right>[drswx\\-]{10}) +(?<type>[0-9]+) +(?<user>[0-9A-Za-z]*) +(?<server>[0-9A-Za-z]*) +(?<size>[0-9]*) (?<date>[ 0-9A-Za-z:]*) (?<name>.*)").Groups["type"].Value.Trim().Equals("1") ? "File" : "Folder";
										// Every field comes from the same Unix-style pattern; a
										// line in any other layout matches nothing, so each field
										// is empty and the type falls to "Folder".
										string date = Regex.Match(tmpName, "(?<right>[drswx\\-]{10}) +(?<type>[0-9]+) +(?<user>[0-9A-Za-z]*) +(?<server>[0-9A-Za-z]*) +(?<size>[0-9]*) (?<date>[ 0-9A-Za-z:]*) (?<name>.*)").Groups["date"].Value.Trim();
										string size = Regex.Match(tmpName, "(?<right>[drswx\\-]{10}) +(?<type>[0-9]+) +(?<user>[0-9A-Za-z]*) +(?<server>[0-9A-Za-z]*) +(?<size>[0-9]*) (?<date>[ 0-9A-Za-z:]*) (?<name>.*)").Groups["size"].Value.Trim();
										string user = Regex.Match(tmpName, "(?<right>[drswx\\-]{10}) +(?<type>[0-9]+) +(?<user>[0-9A-Za-z]*) +(?<server>[0-9A-Za-z]*) +(?<size>[0-9]*) (?<date>[ 0-9A-Za-z:]*) (?<name>.*)").Groups["user"].Value.Trim();
										string server = Regex.Match(tmpName, "(?<right>[drswx\\-]{10}) +(?<type>[0-9]+) +(?<user>[0-9A-Za-z]*) +(?<server>[0-9A-Za-z]*) +(?<size>[0-9]*) (?<date>[ 0-9A-Za-z:]*) (?<name>.*)").Groups["server"].Value.Trim();
										string name = Regex.Match(tmpName, "(?<right>[drswx\\-]{10}) +(?<type>[0-9]+) +(?<user>[0-9A-Za-z]*) +(?<server>[0-9A-Za-z]*) +(?<size>[0-9]*) (?<date>[ 0-9A-Za-z:]*) (?<name>.*)").Groups["name"].Value.Trim();

										tmpName = string.Format("Filename: {0} Type: {1} Size: {2} bytes Last Modified: {3} Rights: {4} User: {5} Server: {6}",
											name, type, size, date, right, user, server);

										names += (tmpName + "|");
									}
								}
								// Unlike directoryListNames, an empty listing is not
								// special-cased: names stays empty and the Split below returns one
								// empty string.
								if (names.Contains("|"))
									//remove the trailing | (pipe) character
									names = names.Remove(names.Length - 1);
							}
							catch (Exception e)
							{
								throw e;
							}
							try
							{
								return names.Split("|".ToCharArray());
							}
							catch (Exception e)
							{
								throw e;
							}						
						}
					}
				}
			}
			catch (WebException webex)
			{
				throw new Exception(((FtpWebResponse)webex.Response).StatusDescription);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				ftpRequest = null;
			}
    }

		/// <summary>
		/// Renames with the current extension kept: FileInfo takes it from the old path and it is
		/// appended to newFileName, so "docs/a.txt" with "b" asks for "b.txt", and a newFileName
		/// that already ends in ".txt" becomes "b.txt.txt".
		/// </summary>
		internal void rename(string currentFileNameAndPath, string newFileName)
    {
			try
			{
				string username = Decrypt.TripleDES(this.username, Globals.GetString(Globals.lsb));
				string password = Decrypt.TripleDES(this.password, Globals.GetString(Globals.lsb));
				string host = Decrypt.TripleDES(this.host, Globals.GetString(Globals.lsb));

				FileInfo fileInf = new FileInfo(currentFileNameAndPath);
				ftpRequest = (FtpWebRequest)WebRequest.Create("ftp://" + host + "/" + currentFileNameAndPath);
				ftpRequest.Credentials = new NetworkCredential(username, password);
				ftpRequest.UseBinary = true;
				ftpRequest.UsePassive = true;
				ftpRequest.KeepAlive = true;
				ftpRequest.Method = WebRequestMethods.Ftp.Rename;
				ftpRequest.RenameTo = newFileName + fileInf.Extension;
				
				using (var resp = (FtpWebResponse)ftpRequest.GetResponse())
				{
					resp.Close();
				}
			}
			catch (WebException webex)
			{
				throw new Exception(((FtpWebResponse)webex.Response).StatusDescription);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				ftpRequest = null;
			}
    }

		/// <summary>
		/// Synchronizes Master folder and Source folder contents
		/// </summary>
		/// <param name="remoteFolder">Remote folder</param>
		/// <param name="localFolder">Local folder</param>
		/// <param name="masterFolder">MasterFolder = 0 (Remote folder/file must reside in source/local folder/file) 
		///													SourceFolder = 1 (Source/Local folder/file must reside in Remote folder)</param>
    /// <param name="filterScope">File filter scope Files = 0, Folders = 1, FoldersAndFiles = 2</param>
    internal void syncronizeFolders(string remoteFolder, string localFolder, string masterFolder, string filterScope)
    {
			try
			{
				// Items are compared by name only in both directions, so one that exists on both
				// sides is never copied again, whatever its size or content.
				DirectoryInfo localDirInfo = new DirectoryInfo(localFolder);

				FileInfo[] localFiles = localDirInfo.GetFiles();
				DirectoryInfo[] localDirInfos = localDirInfo.GetDirectories();
				// The remote listing is taken once for this folder level and reused for every
				// comparison below; each recursive call lists its own folder.
				string[] remoteFileDirs = directoryListNames(remoteFolder);

				//check the master folder also if not then it will try to create the local dir as if it were a file after the initial creation of the dir.
				if (masterFolder.Equals(MasterFolderEditor.MasterFolder.Remote.ToString()))
				{
          // filterScope is matched against enum names as text: "All" or "Files" enables the file
          // pass, "All" or "Folders" the folder pass, and any other value enables neither.
          if (filterScope.Equals(DocumentTypeEditor.DocumentType.All.ToString()) || filterScope.Equals(DocumentTypeEditor.DocumentType.Files.ToString()))
          {
            foreach (var localFile in localFiles)
            {
              // A local file is uploaded only when no remote entry carries the same name.
              if (!remoteFileDirs.Any(x => x == localFile.Name)
										|| remoteFileDirs.Count().Equals(0))
              {
                upload(remoteFolder, localFile.FullName);
              }
            }
          }

          if (filterScope.Equals(DocumentTypeEditor.DocumentType.All.ToString()) || filterScope.Equals(DocumentTypeEditor.DocumentType.Folders.ToString()))
          {
            foreach (var localDirInfo1 in localDirInfos)
            {
              string remoteDir = remoteFolder + "/" + localDirInfo1.Name;

              if (!remoteFileDirs.Any(x => x == localDirInfo1.Name)
										|| remoteFileDirs.Count().Equals(0))
              {
                createDirectory(remoteDir);
              }

              // Recursion runs for every local subfolder, new or existing, so the whole local tree
              // is walked.
              syncronizeFolders(remoteDir, localDirInfo1.FullName, masterFolder, filterScope);
            }
          }
        }
				else
				{
					// Any masterFolder text other than the Remote name lands here and pulls remote
					// items down instead of pushing local ones up.
					foreach (var item in remoteFileDirs)
					{
            if (filterScope.Equals(DocumentTypeEditor.DocumentType.All.ToString()) || filterScope.Equals(DocumentTypeEditor.DocumentType.Files.ToString()))
            {
              // Remote names are classed only by whether they contain a dot: "a.txt" counts as a
              // file and "bin" as a folder, so a dotless file or a dotted folder is handled as the
              // other kind.
              if (item.Contains("."))
              {
                //remote item is a file
								if (!localFiles.Any(x => x.Name == item)
										|| localFiles.Count().Equals(0))
                {
									//local file doesnt exist so download it
									download(remoteFolder + "/" + item, localFolder);
                }                
              }
            }

            if (filterScope.Equals(DocumentTypeEditor.DocumentType.All.ToString()) || filterScope.Equals(DocumentTypeEditor.DocumentType.Folders.ToString()))
            {
              if (!item.Contains("."))
              {
                string localDir = Path.Combine(localFolder, item);

                // Skips a remote name that would resolve outside localFolder, so nothing is
                // created above the sync root.
                if (!IsInsideFolder(localFolder, localDir))
                  continue;

                //remote item is a dir
                if (!localDirInfos.Any(x => x.Name == item)
                    || localFiles.Count().Equals(0))
                {
                  //local item doesnt exist so create it
                  try
                  {
                    if (!Directory.Exists(localDir))
                      Directory.CreateDirectory(localDir);
                  }
                  catch (Exception e)
                  {
                    throw new Exception("Creating new directory failed: " + e.Message);
                  }
                }

                // Recurses into every remote folder that passed the check, whether or not it was
                // just created.
                syncronizeFolders(remoteFolder + "/" + item, localDir, masterFolder, filterScope);
              }
            }
					}
				}
			}
			catch (WebException webex)
			{
				throw new Exception(((FtpWebResponse)webex.Response).StatusDescription);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				ftpRequest = null;
			}
    }

    /// <summary>
    /// Normalises both paths and gives the base exactly one trailing separator, so a sibling with a
    /// longer name is rejected: base C:\data becomes C:\data\, which C:\data\x matches and
    /// C:\data2\x does not; case is ignored.
    /// </summary>
    private static bool IsInsideFolder(string baseFolder, string path)
    {
      string basePath = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
      return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Mirrors a local tree onto the server: each subdirectory is created and filled depth-first
    /// before this level's files are uploaded; a null DirectoryInfo does nothing.
    /// </summary>
    private void createSubdirs(string newDir, DirectoryInfo localDirInfo)
    {
      if (localDirInfo != null)
      {
        foreach (var dir in localDirInfo.GetDirectories())
        {
          createDirectory(newDir + "/" + dir.Name);
          createSubdirs(newDir + "/" + dir.Name, dir);
        }
        foreach (var file in localDirInfo.GetFiles())
        {
          upload(newDir, file.FullName);
        }
      }
    }

		/// <summary>
		/// Blanks the stored values, so FTPConnection must be called again before any further
		/// request.
		/// </summary>
		public void Close()
		{
			username = string.Empty;
			password = string.Empty;
			host = string.Empty;
			ftpRequest = null;
		}
   
  }
}
