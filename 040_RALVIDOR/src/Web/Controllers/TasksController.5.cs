/*
 * Serves the tasks area of a web controller: looking up runtime groups and user groups for the
 * session user, relinking missing workflow snippets inside stored workflow XML, checking where a
 * search-variable placeholder sits in script text, and sending uploaded files to a network share
 * through the tasks service. Per-user state comes from session keys (userID, shortUsername,
 * domain, Username, clientID), the shared argumentSelectedUsers dictionary and the networkshare
 * field. Snippet relinking decrypts the workflow source, rewrites matching WfSnippet elements,
 * re-encrypts it and saves it back. For that to work, GetMissingWorkflowSnippets must report the
 * snippet IDs that are missing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Xml;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Infrastructure.Enums;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Web.Controllers
{
    public partial class TasksController : Controller
    {
        /// <summary>
        /// Returns true when some line holding the placeholder has it outside a comment for the
        /// given script type, and false when no line holds it. A line whose placeholder is judged
        /// to be inside a comment moves the search on to the next such line.
        /// </summary>
        private bool HasSearchVariable(string text, SearchVariableType type)
        {
            var index = text.Split('\n').Where(x => x.Contains("<%SearchVariable%>"));
            if (index.Any())
            {
                foreach (var ind in index)
                {
                    // before is the part of the line ahead of the first placeholder, so a comment
                    // marker later on the same line has no effect.
                    var before = ind.Split(new[] { "<%SearchVariable%>" }, StringSplitOptions.None).FirstOrDefault() ?? "";
                    switch (type)
                    {
                        case SearchVariableType.PS:
                            // IndexOf finds the first place the line occurs in the whole text, so
                            // identical lines share that position. searchText runs from the start
                            // of the text through the first character of this line.
                            var idx = text.IndexOf(ind);
                            var searchText = text.Substring(0, idx + 1);
                            // A "#" before the placeholder means a line comment. The break only
                            // leaves the switch, so the loop goes on to the next matching line.
                            if (before.Contains("#"))
                            {
                                break;
                            }
                            else if (before.Contains("<#") || searchText.Contains("<#"))
                            {
                                // The block-comment markers are counted in before plus searchText,
                                // and equal counts mean every block is closed. Example: for "<# c
                                // #>\n$x = <%SearchVariable%>", idx is 8 and searchText is "<# c
                                // #>\n$". Both markers count 1, so the result is true.
                                var countStart = System.Text.RegularExpressions.Regex.Matches(before + searchText, "<#").Count;
                                var countEnd = System.Text.RegularExpressions.Regex.Matches(before + searchText, "#>").Count;
                                if (countStart == countEnd)
                                    return true;
                            }
                            else
                            {
                                return true;
                            }
                            break;
                        
                        case SearchVariableType.SQL:
                            var idxx = text.IndexOf(ind);
                            var searchTextt = text.Substring(0, idxx + 1);
                            if (before.Contains("--"))
                            {
                                break;
                            }
                            else if (before.Contains("/*") || searchTextt.Contains("/*"))
                            {
                                var countStart = System.Text.RegularExpressions.Regex.Matches(before + searchTextt, @"\/\*").Count;
                                var countEnd = System.Text.RegularExpressions.Regex.Matches(before + searchTextt, @"\*\/").Count;
                                if (countStart == countEnd)
                                    return true;
                            }
                            else
                            {
                                return true;
                            }
                            break;
                        
                        case SearchVariableType.Python:
                            var idxxx = text.IndexOf(ind);
                            var searchTextx = text.Substring(0, idxxx + 1);
                            // Python only has line comments, so any line without "#" before the
                            // placeholder counts as a hit.
                            if (before.Contains("#"))
                            {
                                break;
                            }
                            return true;
                        case SearchVariableType.None:
                            // With no script type, any line that contains the placeholder is
                            // enough.
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the selections stored under the key "userId_modelName", for example "7_Users". A
        /// session without userID uses -1. A missing key gives an empty list. Duplicates are
        /// removed unless allowDuplicates is true, and null counts as false.
        /// </summary>
        public JsonResult GetAdList(string modelName, bool? allowDuplicates)
        {
            var userId = HttpContext.Session.GetInt32("userID") ?? -1;
            if (allowDuplicates ?? false)
                return Json(new { List = argumentSelectedUsers.ContainsKey((userId).ToString() + "_" + modelName) ? argumentSelectedUsers[(userId).ToString() + "_" + modelName].ToList() : new List<string>(), StatusCode = 200 });
            return Json(new { List = argumentSelectedUsers.ContainsKey((userId).ToString() + "_" + modelName) ? argumentSelectedUsers[(userId).ToString() + "_" + modelName].ToList().Distinct().ToList() : new List<string>(), StatusCode = 200 });
        }

        public async Task<JsonResult> GetWindowsRuntimeGroupsValues()
        {
            var executionGroups = await GetWindowsRuntimeGroupsForCurrentUser();
            return Json(new { executionGroups, noGroups = executionGroups.Any() });
        }
        
        public async Task<Dictionary<string, int>> GetWindowsRuntimeGroupsForCurrentUser()
        {
            var returnValue = new Dictionary<string, int>();
            var loggedUser = HttpContext.Session.GetString("shortUsername");
            var domain = HttpContext.Session.GetString("domain");

            var result = await _tasksService.GetWindowsRuntimeGroupsForUser(loggedUser, domain + "\\" + loggedUser);

            return result;
        }

        public async Task<List<(string, string, string, string)>> GetLinkedSnippets(int id)
        {
            var returnValue = new List<(string, string, string, string)>();
            var result = await _tasksService.GetLinkedSnippets(id);
            return result;
        }

        /// <summary>
        /// If the SuperAdmin setting equals the session Username, ignoring case, every runtime
        /// group is returned. Otherwise the result combines the runtime groups assigned to each of
        /// the user's groups.
        /// </summary>
        public async Task<List<RuntimeGroupDto>> GetRuntimeGroupsForUser(string samAccount)
        {
            var result = new List<RuntimeGroupDto>();
            if (string.Compare((await _tasksService.GetSetting(SettingEnum.SuperAdmin)).ToLower(), HttpContext.Session.GetString("Username").ToLower(), true) == 0)
            {
                result = await _tasksService.GetRuntimeGroups();
                return result;
            }
            var userGroups = await GetGroupsForUser(samAccount);
            
            foreach (var grp in userGroups)
            {
                result.AddRange(grp.AssignedRuntimeGroups);
            }
            // The same runtime group can come from several user groups, so only the first entry
            // for each Id is kept.
            return result.GroupBy(elem => elem.Id)
                         .Select( group => group.First() ).ToList();
        }

        public async Task<List<GroupContainerDto>> GetGroupsForUser(string samAccount)
        {
            var domain = HttpContext.Session.GetString("domain");
            var groups = await _userService.GetGroupsForUser(samAccount, true, domain);

            return groups;
        }

        public async Task<List<WorkflowTimestampDto>> GetWorkflowsForSnippet(int id)
        {
            return await _tasksService.GetWorkflowsForSnippet(id);
        }

        public async Task<List<WfSnippetDto>> GetWorkflowSnippets()
        {
            var items = await _tasksService.GetWorkflowSnippets();
            return items;
        }

        /// <summary>
        /// Keeps one entry per Item2, which is the snippet ID matched against WfSnippet ID
        /// attributes in SetSelectedSnippet.
        /// </summary>
        public async Task<List<(string, string, string, string)>> GetMissingWorkflowSnippets(int id)
        {
            var missingSnippets = await _tasksService.GetMissingWorkflowSnippets(id);
            return missingSnippets.DistinctBy(x => x.Item2).ToList();
        }

        /// <summary>
        /// Points the chosen missing snippet references of a workflow timestamp at one selected
        /// snippet, in both Source and CleanedSource. Then it saves the timestamp and returns the
        /// result of the edit call.
        /// </summary>
        public async Task<bool> SetSelectedSnippet(int timestampId, string selectedSnippetId, string selectedSnippetName, List<string> selectedActivities)
        {
            var wf = await _tasksService.GetWorkflowTimestamp(timestampId);
            var missingSnippets = await GetMissingWorkflowSnippets(timestampId);
            var selectionsDistinct = selectedActivities.Distinct();
            // Nothing is changed unless at least one selected ID is among the missing snippets.
            if (missingSnippets.Any(x => selectionsDistinct.Contains(x.Item2)) == false) return false;

            var xmlDoc = new XmlDocument { PreserveWhitespace = true };
            xmlDoc.LoadXml(wf.Source.ToString());
            // The stored source may be encrypted. When an EncryptedData element is present, the
            // document is decrypted in place before it is edited.
            if (xmlDoc.GetElementsByTagName("EncryptedData")[0] != null && xmlDoc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
            {
                RALVIDOR.Helpers.Cryptography.Decrypt.RijndaelSymetricKeyDecrypt(xmlDoc, Globals.GetString(Globals.msb));
            }
            var xDoc = System.Xml.Linq.XElement.Load(new XmlNodeReader(xmlDoc));

            foreach (var item in selectionsDistinct)
            {
                try
                {
                    // First throws for a selection that is not a missing snippet, and the catch
                    // below skips it. So only missing IDs are rewritten, and a failure on one
                    // selection does not stop the others.
                    var missingActivityName = missingSnippets.First(x => x.Item2 == item).Item4;
                    var snippetsInSource = xDoc.Descendants().Where(x => x.Name.LocalName == "WfSnippet" && x.Attributes().FirstOrDefault(a => a.Name.LocalName == "ID")?.Value == item).Select(a => a);
                    foreach (var snipp in snippetsInSource)
                    {
                        // Every WfSnippet element with a matching ID gets the new ID and Name, and
                        // its Source attribute is set to an empty string.
                        snipp.SetAttributeValue("ID", selectedSnippetId);
                        snipp.SetAttributeValue("Name", selectedSnippetName);

                        try
                        {
                            snipp.SetAttributeValue("Source", "");
                        }
                        catch
                        {

                        }
                    }
                }
                catch
                {

                }
            }
            xmlDoc.LoadXml(xDoc.ToString());
            // Re-encrypts only when an Activity element is found, which means the decrypted
            // workflow content is present. The result is then stored back as the source string.
            if (xmlDoc.GetElementsByTagName("Activity")[0] != null && xmlDoc.GetElementsByTagName("Activity")[0].Name == "Activity")
            {
                RALVIDOR.Helpers.Cryptography.Encrypt.RijndaelSymetricKeyEncrypt(xmlDoc, Globals.GetString(Globals.msb));
            }
            var encryptedSource = System.Xml.Linq.XElement.Load(new XmlNodeReader(xmlDoc));
            wf.Source = encryptedSource.ToString();

            // CleanedSource is optional and goes through the same decrypt, rewrite and re-encrypt
            // steps, but it is stored as an element rather than a string.
            if (wf.CleanedSource != null)
            {
                var xmlCleanedDoc = new XmlDocument { PreserveWhitespace = true };
                xmlCleanedDoc.LoadXml(wf.CleanedSource.ToString());
                if (xmlCleanedDoc.GetElementsByTagName("EncryptedData")[0] != null && xmlCleanedDoc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
                {
                    RALVIDOR.Helpers.Cryptography.Decrypt.RijndaelSymetricKeyDecrypt(xmlCleanedDoc, Globals.GetString(Globals.msb));
                }
                var xCleanedDoc = System.Xml.Linq.XElement.Load(new XmlNodeReader(xmlCleanedDoc));

                foreach (var item in selectionsDistinct)
                {
                    try
                    {
                        var missingActivityName = missingSnippets.First(x => x.Item2 == item).Item4;
                        var snippetsInSource = xCleanedDoc.Descendants().Where(x => x.Name.LocalName == "WfSnippet" && x.Attributes().FirstOrDefault(a => a.Name.LocalName == "ID")?.Value == item).Select(a => a);
                        foreach (var snipp in snippetsInSource)
                        {
                            snipp.SetAttributeValue("ID", selectedSnippetId);
                            snipp.SetAttributeValue("Name", selectedSnippetName);

                            try
                            {
                                snipp.SetAttributeValue("Source", "");
                            }
                            catch
                            {

                            }
                        }
                    }
                    catch
                    {

                    }
                }

                xmlCleanedDoc.LoadXml(xCleanedDoc.ToString());
                if (xmlCleanedDoc.GetElementsByTagName("Activity")[0] != null && xmlCleanedDoc.GetElementsByTagName("Activity")[0].Name == "Activity")
                {
                    RALVIDOR.Helpers.Cryptography.Encrypt.RijndaelSymetricKeyEncrypt(xmlCleanedDoc, Globals.GetString(Globals.msb));
                }
                var encryptedCleanedSource = System.Xml.Linq.XElement.Load(new XmlNodeReader(xmlCleanedDoc));
                wf.CleanedSource = encryptedCleanedSource;

            }

            var res = await _tasksService.EditWorkflowTimestamp(wf);

            // After saving, a default timestamp is passed to ChangeDefaultWorkflowTimestamp. Its
            // result does not affect the return value.
            if (wf.IsDefault)
            {
                await _tasksService.ChangeDefaultWorkflowTimestamp(wf.Id, wf.IsDefault);
            }

            return res;
        }

        public async Task<bool> HasBrokenLinksToSnippets(int id)
        {
            return await _tasksService.HasBrokenLinksToSnippets(id);
        }

        /// <summary>
        /// Path.GetFileName drops any directory part, so the target is always a name directly under
        /// the share. The combined path is URL-encoded before it goes to DeleteFile. The method
        /// returns true whatever DeleteFile reports, and false only after a logged exception.
        /// </summary>
        public async Task<bool> CancelUpload(string fileName)
        {
            try
            {
                fileName = Path.GetFileName(fileName);
                var clientId = HttpContext.Session.GetInt32("clientID") ?? -1;
                var networkShare = networkshare;
                var path = Path.Combine(networkShare, fileName);
                path = HttpUtility.UrlEncode(path);

                var pathExists = await _tasksService.DeleteFile(path);

                return true;
            }
            catch (Exception exception)
            {
                await LogExceptionExtension.LogFlowsterException(exception, HttpContext);
            }

            return false;
        }

        [HttpGet]
        public async Task<bool> checkpath()
        {
            string networkShare = networkshare;
            bool pathExists = await _tasksService.CheckDirectoryPathExistence(networkShare);
            return pathExists;
        }

        /// <summary>
        /// Sends one uploaded file to the share under its own name, or under specificFileName when
        /// that is given, with directory parts removed. Returns false when the upload is aborted,
        /// when the share directory is missing, or when an exception is logged.
        /// </summary>
        public async Task<bool> UploadFile(IFormFile file, bool newFile, string specificFileName = "", bool isAborted = false)
        {
            try
            {
                var fileName = Path.GetFileName(file.FileName);

                if (!string.IsNullOrWhiteSpace(specificFileName))
                {
                    fileName = Path.GetFileName(specificFileName);
                }

                if (isAborted)
                {
                    // An aborted upload removes whatever was written under that name so far.
                    await CancelUpload(fileName);
                    return false;
                }

                var clientId = HttpContext.Session.GetInt32("clientID") ?? -1;
                var networkShare = networkshare;

                if (file != null)
                {
                    var path = Path.Combine(networkShare, fileName);

                    bool pathExists = await _tasksService.CheckDirectoryPathExistence(networkShare);
                    bool fileExists = await _tasksService.CheckFilePathExistence(path);

                    if (!pathExists)
                    {
                        return false;
                    }

                    // A file entry is created before writing when the file does not exist yet or
                    // when newFile requests a fresh one.
                    if (!fileExists || newFile)
                    {
                        bool resultEntry = await _tasksService.CreateFileEntry(path);
                    }

                    var uploadedResult = false;

                    if (file.Length > 0)
                    {
                        using (var stream = file.OpenReadStream())
                        {
                            long fileLength = file.Length;
                            // The whole upload is read into one buffer sized to its length and
                            // passed to the service in a single call.
                            byte[] data = new byte[fileLength];
                            await stream.ReadAsync(data, 0, (int)fileLength);
                            uploadedResult = await _tasksService.UploadFile(data, path);
                            data = null;
                        }
                    }
                    else
                    {
                        // An empty upload still creates the target by sending a zero-length array.
                        uploadedResult = await _tasksService.UploadFile(new byte[] { }, path);
                    }
                    return uploadedResult;
                }
            }
            catch (Exception exception)
            {
                await LogExceptionExtension.LogFlowsterException(exception, HttpContext);
            }

            return false;
        }
    }
}
