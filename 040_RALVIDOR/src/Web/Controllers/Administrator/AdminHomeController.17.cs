/*
 * Admin controller actions that build database connection strings from form fields, reorder
 * categories and generic objects, return workflow timestamps as tree items, and import and export
 * workflow profiles as XML. Other actions list approval roles and report instance limits. Most
 * actions pass their arguments to _tasksService, _approvalService or _instanceService and wrap the
 * result in a JsonResult. The two Get*ActivitiesFromSource helpers read a timestamp's source line
 * by line into checkable lists keyed by IdRef. SaveConfigureMode takes such a list back, rewrites
 * the Enabled attribute on matching lines, encrypts the Activity element and stores the result
 * through ToggleIsTestMode. ProfileDate and LastProfile pick the newest profile file by a
 * DateTime.ToBinary value embedded in its name.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Models.WorkflowTreeModels;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using RALVIDOR.Flowster.Web.Extensions;

namespace Web.Controllers.Administrator
{
    public partial class AdminHomeController : Controller
    {

        /// <summary>
        /// Builds a connection string for the given providerType. Provider names are matched
        /// case-sensitively, so "mariaDb" and "mongoDb" must arrive exactly in that form. Any other
        /// value, including a different casing, falls through and returns an empty string.
        /// </summary>
        public async Task<string> ComposeDatabase(string providerType, bool winAuth, string database, string hostName, string instance, string username, string password, string port)
        {
            var result = new JsonResult("");

            // Opens HKLM in the registry view that matches the operating system's bitness, so a
            // 64-bit Windows lists its 64-bit ODBC drivers.
            Microsoft.Win32.RegistryKey localKey = Environment.Is64BitOperatingSystem ? Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64) : Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32);
            IEnumerable<string> drivers;
            // The value names under this key are the installed ODBC driver names. The MySQL,
            // Access, Oracle, DB2 and MariaDB branches pick their driver from this list.
            // OpenSubKey returns null when the key is absent, so the key has to exist for the next
            // call to work.
            using (Microsoft.Win32.RegistryKey registry = localKey.OpenSubKey("SOFTWARE\\ODBC\\ODBCINST.INI\\ODBC Drivers"))
            {
                drivers = registry.GetValueNames();
            }

            // The password first goes through ReplaceGVariables and is then AES-encrypted with a
            // key taken from Globals. Every branch that writes UID/PWD or a password embeds this
            // encrypted text, not the typed value.
            password = Encrypt.WithAES(await ReplaceGVariables(password, false), Globals.GetString(Globals.lsb));

            switch (providerType)
            {
                case "sqlserver":
                    if (winAuth)
                    {
                        // driver = Native
                        if (String.IsNullOrEmpty(instance))
                        {
                            // Example: hostName "db01" and database "Sales" give "Driver={SQL
                            // Server Native Client 11.0};Server=db01;Database=Sales;
                            // Trusted_Connection=yes".
                            return @"Driver={SQL Server Native Client 11.0};" + String.Format(@"Server={0};Database={1}; Trusted_Connection=yes", hostName, database);
                        }
                        // With instance "SQLEXPRESS", the server part becomes "db01\SQLEXPRESS".
                        return @"Driver={SQL Server Native Client 11.0};" + String.Format(@"Server={0}\{1};Database={2}; Trusted_Connection=yes", hostName, instance, database);
                    }
                    if (String.IsNullOrEmpty(instance))
                    {
                        // The format indices are not in argument order: {1} is username, {2} is
                        // the password and {3} is the database.
                        return @"Driver={SQL Server Native Client 11.0};" + String.Format(@"Server={0};Database={3};UID={1};PWD={2}", hostName, username, password, database);
                    }
                    return @"Driver={SQL Server Native Client 11.0};" + String.Format(@"Server={0}\{1};Database={4};UID={2};PWD={3}", hostName, instance, username, password, database);
                case "mysql":
                    if (winAuth)
                    {
                        if (String.IsNullOrEmpty(instance))
                        {
                            // The driver is the first registry name containing "MySQL"
                            // (case-sensitive), wrapped in braces. If no name matches,
                            // FirstOrDefault yields null, the concatenation treats it as empty,
                            // and the string starts with "Driver={};".
                            return $@"Driver={"{" + drivers.FirstOrDefault(x => x.Contains("MySQL")) + "}"};" + String.Format(@"Server={0};Database={1}; Trusted_Connection=yes", hostName, database);
                        }
                        return $@"Driver={"{" + drivers.FirstOrDefault(x => x.Contains("MySQL")) + "}"};" + String.Format(@"Server={0}\{1};Database={2}; Trusted_Connection=yes", hostName, instance, database);
                    }
                    if (String.IsNullOrEmpty(instance))
                    {
                        return $@"Driver={"{" + drivers.FirstOrDefault(x => x.Contains("MySQL")) + "}"};" + String.Format(@"Server={0};Database={3};UID={1};PWD={2}", hostName, username, password, database);
                    }
                    return $@"Driver={"{" + drivers.FirstOrDefault(x => x.Contains("MySQL")) + "}"};" + String.Format(@"Server={0}\{1};Database={4};UID={2};PWD={3}", hostName, instance, username, password, database);
                case "access":
                    if (winAuth)
                    {
                        // For Access, database is the file path and goes into DBQ. hostName and
                        // instance are not used.
                        return $@"Driver={"{" + drivers.FirstOrDefault(x => x.Contains("accdb")) + "}"};" + String.Format(@"DBQ={0}; Trusted_Connection=yes", database);
                    }
                    return $@"Driver={"{" + drivers.FirstOrDefault(x => x.Contains("accdb")) + "}"};" + String.Format(@"DBQ={0};UID={1};PWD={2}", database, username, password);
                case "dsn":
                    if (winAuth)
                    {
                        // In the DSN case, database holds the data source name, and no driver is
                        // looked up.
                        return String.Format(@"DSN={0};", database);
                    }
                    return String.Format(@"DSN={0};UID={1};PWD={2}", database, username, password);
                case "postgresql":
                    if (winAuth)
                    {
                        // If hostName contains a colon, the text after the first colon becomes the
                        // port while Server keeps the full hostName. Otherwise port is used, or an
                        // empty string when it is null. Example: "pg01:5433" gives
                        // Server=pg01:5433;Port=5433.
                        return String.Format(@"Server={0};Port={1};Database={2};", hostName, hostName.Contains(":") ? hostName.Remove(0, hostName.IndexOf(":") + 1) : port ?? "", database);
                    }
                    return String.Format(@"Server={0};Port={1};User Id={2};Password={3};Database={4};", hostName, hostName.Contains(":") ? hostName.Remove(0, hostName.IndexOf(":") + 1) : port ?? "", username, password, database);
                case "oracle":
                    if (winAuth)
                    {
                        // The Oracle driver is matched case-insensitively on "ora", and hostName,
                        // not database, is written into DBQ.
                        return $@"Driver={"{" + drivers.FirstOrDefault(x => x.ToLower().Contains("ora")) + "}"};" + String.Format(@"DBQ={0}; Trusted_Connection=yes", hostName);
                    }
                    return $@"Driver={"{" + drivers.FirstOrDefault(x => x.ToLower().Contains("ora")) + "}"};" + String.Format(@"DBQ={0};UID={1};PWD={2}", hostName, username, password);
                case "db2":
                    if (winAuth)
                    {
                        // DB2 uses the first driver whose name contains "IBM", and passes port
                        // through even when it is null.
                        return $@"Driver={"{" + drivers.FirstOrDefault(x => x.Contains("IBM")) + "}"};" + String.Format(@"Database={0}; Hostname={1}; Port={2}; Protocol=TCPIP", database, hostName, port);
                    }
                    return $@"Driver={"{" + drivers.FirstOrDefault(x => x.Contains("IBM")) + "}"};" + String.Format(@"Database={0}; Hostname={1}; Port={2}; Protocol=TCPIP; Uid={3}; Pwd={4}", database, hostName, port, username, password);
                case "mariaDb":
                    if (winAuth)
                    {
                        // MariaDB uses the first driver whose name contains "MariaDB", with DB,
                        // Server and Port keys.
                        return $@"Driver={"{" + drivers.FirstOrDefault(x => x.Contains("MariaDB")) + "}"};" + String.Format(@"DB={0}; Server={1}; Port={2}", database, hostName, port);
                    }
                    return $@"Driver={"{" + drivers.FirstOrDefault(x => x.Contains("MariaDB")) + "}"};" + String.Format(@"DB={0}; Server={1}; Port={2}; Uid={3}; Pwd={4}", database, hostName, port, username, password);
                case "mongoDb":
                    if (winAuth)
                    {
                        return String.Format(@"mongodb://{0}:{1}/{2}", hostName, port, database);
                    }
                    // The user name and the encrypted password are placed before the "@" in the
                    // URI as they stand.
                    return String.Format(@"mongodb://{0}:{1}@{2}:{3}/{4}", username, password, hostName, port, database);
            }

            return "";
        }

        public async Task<JsonResult> MoveUp(int categoryId, int orderIndex, int parentId)
        {
            // A parentId of 0 from the caller is passed to MoveCategory as -1.
            if (parentId == 0)
                parentId = -1;

            // The third argument is true here and false in MoveDown. That flag is the only
            // difference between the two actions.
            var result = await _tasksService.MoveCategory(orderIndex, categoryId, true, parentId);

            return new JsonResult(result);
        }

        public async Task<JsonResult> MoveDown(int categoryId, int orderIndex, int parentId)
        {
            if (parentId == 0)
                parentId = -1;

            var result = await _tasksService.MoveCategory(orderIndex, categoryId, false, parentId);

            return new JsonResult(result);
        }


        public async Task<JsonResult> MoveUpDownGenericObject(RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels.GenericMoveUpDownObject moveObject)
        {
            // Applies the same 0 to -1 parent translation as MoveUp, but writes it into the object
            // that is passed on.
            if (moveObject.ParentId == 0)
                moveObject.ParentId = -1;

            var result = await _tasksService.MoveUpDownGenericObject(moveObject);

            return new JsonResult(result);
        }

        public async Task<IActionResult> StageToInstance(int timestampId)
        {
            // Loads a single timestamp and renders it in the StageToInstanceModal partial view.
            var wf =  await _tasksService.GetWorkflowTimestamp(timestampId);

            return PartialView("StageToInstanceModal", wf);
        }

        public async Task<byte[]> GetWorkflowTimestampScreenshot(int id)
        {
            // Besides a null or zero-length array, a one-byte array is also treated as an empty
            // screenshot and turned into null.
            byte[] screenshot = await _tasksService.GetWorkflowTimestampScreenshot(id);

            // Check if its an empty screenshot, if it is, return null
            if (screenshot != null && screenshot.Length > 1)
            {
                return screenshot;
            }

            return null;
        }

        public async Task<JsonResult> GetWorkflowTimestamps(int versionId, int displayNameId)
        {
            // Task implements IDisposable, so the using block disposes it after the await has
            // completed and the list has been built.
            using (var workflowTimestampsTask = _tasksService.GetWorkflowTimestampsByVersionId(versionId, false, false, true, true))
            {
                var workflowTimestamps = await workflowTimestampsTask;
                // Select is lazy. The projection, including the per-item test-mode lookup, only
                // runs at ToList below, which is still inside the using block.
                var workflowTimestampsTree = workflowTimestamps.Select(
                    a =>
                    {
                        // Text puts a refresh icon before autostart timestamps and bolds the
                        // default one, for example "<b>05/03/2024 14:07:09</b>" with the invariant
                        // dd/MM/yyyy HH:mm:ss format. If any user has the timestamp checked out,
                        // Icon is a fixed image. Otherwise it points at GetWorkflowIcon with a
                        // version query made from DateTime.Now formatted "mmddyyyy" plus a random
                        // number from 0 to 99, so the URL changes between calls. IsTestModeEnabled
                        // makes one service call per timestamp and waits on it synchronously.
                        var timestampTreeItem =
                            new WorkflowTimestampTreeItem
                            {
                                Text = (a.IsAutostart ? "<i class='fa fa-refresh'></i> " : "") + (a.IsDefault ? "<b>" + a.Timestamp.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "</b>" : a.Timestamp.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture)),
                                Name = a.Filename,
                                Description = a.Description,
                                Id = a.Id.ToString() ?? "",
                                Timestamp = a.Timestamp,
                                ContainsApprovalActivity = a.ContainsApprovalActivity.GetValueOrDefault(),
                                FileName = a.Filename,
                                Comment = a.Comment,
                                TimestampType = a.Type,
                                IsDefault = a.IsDefault,
                                IsAutostart = a.IsAutostart,
                                PersistableValue = a.PersistableValue,
                                IsEnabled = a.IsEnabled,
                                IsExclusiveMode = a.IsExclusiveMode,
                                IdRuntimeGroup = a.IdRuntimeGroup,
                                IsScheduleDisabled = a.IsScheduleDisabled,
                                ScheduleMode = a.ScheduleMode,
                                TriggerDependencyOnEmpty = a.TriggerDependencyOnEmpty,
                                IsReadOnly = a.IsReadOnly,
                                IsSnippet = a.IsSnippet,
                                Icon = a.CheckoutUsers.Count > 0 ? "/images/Administrator/Parameters/pb.png" : "/AdminHome/GetWorkflowIcon?timestampId=" + a.Id.ToString() + "&version=" + (DateTime.Now.ToString("mmddyyyy")) + new Random().Next(0,100).ToString(),
                                IsTestModeEnabled = GetTestMode(a.Id).Result,
                                IsViewAllUsersVisible = a.IsViewAllUsersVisible,
                                ViewAllUsersDefaultConfig = a.ViewAllUsersDefaultConfig,
                                IsFallback = a.IsFallbackVisible,
                                FallbackDefaultConfig = a.FallbackDefaultConfig,
                                IsCommentVisible = a.IsCommentVisible,
                                State = new JSAttribute { Loaded = true, Disabled = false },
                                WorkflowID = displayNameId,
                                TrackingData = (int) a.TrackingData,
                                ParameterVisibility = (int) a.ParameterVisibility,
                                DisplayStartSummary = a.DisplayStartSummary,
                                HasCheckoutUsers = a.CheckoutUsers.Count > 0,
                                CheckoutString = new WorkflowTimestampViewModel(a).CheckoutString
                            };

                        return timestampTreeItem;
                    });
                
                
                // Materialises the projection so the JSON serializer receives a concrete list.
                return new JsonResult(workflowTimestampsTree.ToList());
            }
        }

        public async Task<bool> GetTestMode(int timestampId)
        {
            // Thin wrapper around the service, used for each item in GetWorkflowTimestamps.
            var result = await _tasksService.GetTestMode(timestampId);

            return result;
        }

        public async Task<FileResult> DownloadProfile(int profileId, string name)
        {
            var serializedXml = await _tasksService.GetProfileById(profileId, true);

            // The stored profile XML is sent as UTF-8 bytes with type text/xml, under the name
            // plus ".xml".
            var bytes = Encoding.UTF8.GetBytes(serializedXml.SerializedXML);

            return File(bytes, "text/xml", name+".xml");
        }

        public async Task<JsonResult> ImportProfile(IFormFile file, string workflowName, string workflowVersion)
        {
            // Only the declared content type is checked, for example "text/xml" or
            // "application/xml". Any other type returns "NOK", and the file body itself is not
            // validated as XML.
            if (!file.ContentType.Contains("xml"))
            {
                return new JsonResult("NOK");
            }

            using (var memoryStream = new System.IO.MemoryStream())
            {
                await file.CopyToAsync(memoryStream);

                // The profile name is the uploaded file name without its extension. Notes records
                // the current time in the server's culture format.
                var profileDto = new WorkflowProfileDto
                {
                    Date = DateTime.Now,
                    Name = System.IO.Path.GetFileNameWithoutExtension(file.FileName),
                    Notes = "Created at " + DateTime.Now,
                    WorkflowName = workflowName,
                    WorkflowVersion = workflowVersion,
                    SerializedXML = Encoding.UTF8.GetString(memoryStream.ToArray())
                };

                var result = await _tasksService.SaveWorkflowProfileDto(profileDto);
            }

            // "OK" is returned whatever SaveWorkflowProfileDto returned.
            return new JsonResult("OK");
        }

        /// <summary>
        /// Returns all approval roles as id/name pairs. Unless isUpload is true, roles already
        /// mapped to timestamp tId are left out, so the caller gets the roles still available for
        /// mapping.
        /// </summary>
        public async Task<JsonResult> GetApprovalRoles(int tId = -1, bool isUpload = false)
        {
            List<KeyValuePair<int, string>> allRoles = new List<KeyValuePair<int, string>>();

            var roles = await _approvalService.GetApprovalRoles();
            allRoles = roles.Select(a => new KeyValuePair<int, string>(a.Id, a.Name)).ToList();

            // The mappings are fetched even when isUpload is true. With the default tId of -1,
            // they are looked up for that id.
            var rolesMapping = await _approvalService.GetRoleMappingsByTimestampId(tId);

            if (!isUpload)
            {
                var rolesInfoMapping = rolesMapping.Select(a => new KeyValuePair<int, string>(a.IdRole, a.Role.Name)).ToList();
                foreach (var roleInMapping in rolesInfoMapping)
                {
                    // KeyValuePair equality compares both the id and the name, so a mapped role is
                    // removed only when both match the entry in the full list.
                    if (allRoles.Contains(roleInMapping))
                    {
                        allRoles.Remove(roleInMapping);
                    }
                }
            }

            return new JsonResult(allRoles);
        }

        public async Task<JsonResult> GetMappedApprovalRoles(int tId)
        {
            var rolesMapping = await _approvalService.GetRoleMappingsByTimestampId(tId);
            // Lists the roles mapped to the timestamp as id/name pairs, using the name of each
            // mapping's Role.
            var rolesInfoMapping = rolesMapping.Select(a => new KeyValuePair<int, string>(a.IdRole, a.Role.Name)).ToList();

            return new JsonResult(rolesInfoMapping);
        }

        public async Task<JsonResult> DeleteWorkflowCategory(int id)
        {
            var result = await _tasksService.DeleteWorkflowCategory(id);
            
            // Runs only after DeleteWorkflowCategory has finished, and before the result is
            // returned.
            _tasksService.CreateCacheForUsers();

            return new JsonResult(result);
        }

        /// <summary>
        /// Expects file names such as "Profile_&lt;number&gt;.xml". ".xml" is stripped, the rest is
        /// split on "_" with empty parts dropped, and the second part is read as an Int64 for
        /// DateTime.FromBinary. Any failure returns DateTime.Now, for example with fewer than two
        /// parts or with "My_Profile_123.xml", where "Profile" is not a number.
        /// </summary>
        public DateTime ProfileDate(string profile)
        {
            try
            {
                var date = DateTime.FromBinary(Convert.ToInt64(profile.Replace(".xml", "").Split(new[] { "_" }, StringSplitOptions.RemoveEmptyEntries)[1]));

                return date;
            }
            catch
            {
                return DateTime.Now;
            }
        }

        public string LastProfile(List<string> profiles)
        {
            // Names that cannot be parsed get the current time as their key and so usually sort
            // ahead of stored dates. An empty list yields null.
            var orderedList = profiles.OrderByDescending(a => ProfileDate(a));

            return orderedList.FirstOrDefault();
        }

        public async Task<JsonResult> CheckWorkflowLimit()
        {
            bool hasWfsLeft = await _instanceService.CheckWorkflowLimit();

            return new JsonResult(hasWfsLeft);
        }

        public async Task<JsonResult> CheckCategory(int categoryId)
        {
            try
            {
                // Returns true when the category exists. Any exception is logged through
                // LogFlowsterException with the current HttpContext, and the method then falls
                // through to false.
                var currentCategory = await _tasksService.GetCategoryById(categoryId, -2);
                return new JsonResult(currentCategory != null);
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);
            }
            
            return new JsonResult(false);
        }

        public async Task<JsonResult> GetWorkflowLimit()
        {
            // Passes on whatever GetWorkflowLimit returns, despite the local name.
            var hasWfsLeft = await _instanceService.GetWorkflowLimit();

            return new JsonResult(hasWfsLeft);
        }

        public async Task<JsonResult> GetTenantsLimit()
        {
            // Passes on the tenant limit value as returned by the service.
            var hasWfsLeft = await _instanceService.GetTenantsLimit();

            return new JsonResult(hasWfsLeft);
        }

        /// <summary>
        /// Loads every runtime group and returns the matching name. If no group matches, the id
        /// itself is returned as text, so 7 gives "7".
        /// </summary>
        public async Task<string> GetRuntimeGroupName(int runtimeGroupId)
        {
            var grps = await _tasksService.GetRuntimeGroups();
            var found = grps.FirstOrDefault(x => x.Id == runtimeGroupId);
            if (found != null) return found.GroupName;

            return runtimeGroupId.ToString();
        }

        /// <summary>
        /// Keeps lines that contain both the IdRef attribute and "Enabled", and makes one item per
        /// line. The label is "IdRef (DisplayName)" when a display name exists, for example
        /// "Assign_3 (Set total)". The item is checked when the line has Enabled="Yes", and the
        /// same IdRef on two lines yields two items.
        /// </summary>
        private List<CheckableItem<string>> GetIndividualActivitiesFromSource(string source)
        {
            var orgLines = source.Split(new []{"\r\n", "\n"}, StringSplitOptions.None);
            var result = new List<CheckableItem<string>>();
            var originalLines = orgLines.Where(x => x.Contains("sap2010:WorkflowViewState.IdRef") && x.Contains("Enabled")).ToList();
            foreach (var originalLine in originalLines)
            {
                var idRef = StringHelper.ExtractFromString(originalLine, "sap2010:WorkflowViewState.IdRef=\"", '"');
                var displayName = StringHelper.ExtractFromString(originalLine, "DisplayName=\"", '"');
                if (!String.IsNullOrWhiteSpace(displayName))
                {
                    idRef = $"{idRef} ({displayName})";
                }
                var enabled = originalLine.Contains("Enabled=\"Yes\"");
                result.Add(new CheckableItem<string>(idRef, enabled));
            }
            return result;
        }
        /// <summary>
        /// Groups activities by the IdRef part before the first underscore, so "Assign_1" and
        /// "Assign_2" become one "Assign" item. workList keeps only the first occurrence, in source
        /// order.
        /// </summary>
        private List<CheckableItem<string>> GetGlobalActivitiesFromSource(string source)
        {
            var orgLines = source.Split(new []{"\r\n", "\n"}, StringSplitOptions.None);
            var result = new List<CheckableItem<string>>();
            var originalLines = orgLines.Where(x => x.Contains("sap2010:WorkflowViewState.IdRef") && x.Contains("Enabled")).ToList();
            var workList = new List<string>();
            foreach (var originalLine in originalLines)
            {
                var stringValue = StringHelper.ExtractFromString(originalLine, "sap2010:WorkflowViewState.IdRef=\"", '"');
                stringValue = stringValue.Split('_')[0];
                // The group is checked if any qualifying line containing the prefix anywhere as a
                // substring has Enabled="Yes".
                var enabled = originalLines.Where(a=> a.Contains(stringValue)).Any(a=> a.Contains("Enabled=\"Yes\""));
                if (!workList.Contains(stringValue))
                {
                    result.Add(new CheckableItem<string>(stringValue, enabled));
                    workList.Add(stringValue);
                }
            }
            return result;
        }

        /// <summary>
        /// Each pair's Key is the desired enabled state and its Value the label from one of the
        /// Get*ActivitiesFromSource lists. The method rewrites the matching lines, encrypts the
        /// result and saves it for the given test or committed status.
        /// </summary>
        public async Task<IActionResult> SaveConfigureMode(int timestampId, List<KeyValuePair<bool, string>> activities, bool isTestMode, bool isGlobal = false)
        {
            var source = await GetTimestampSource(timestampId, isTestMode);
            var lines = source.Split(new []{"\r\n", "\n"}, StringSplitOptions.None) ;
            // Rejoining with Environment.NewLine gives one line-ending style, so the whole-line
            // replacements below work on the same text the lines were split from.
            string finalSource = string.Join(Environment.NewLine, lines);

            foreach (var item in activities)
            {
                var nameToCheck = item.Value;
                if (!isGlobal)
                {
                    // Cuts a label such as "Assign_3 (Set total)" back to "Assign_3". Global
                    // labels have no suffix and are used whole.
                    nameToCheck = item.Value.Split(new[] { " ("}, StringSplitOptions.None)[0];
                }
                // Lines are selected by substring, so a name matches every line that contains it
                // anywhere. In global mode this covers all lines of the prefix group.
                var currentOriginalLines = lines.Where(x => x.Contains(nameToCheck)).ToList();
                var modifiedLine = "";
                foreach (var currentOriginalLine in currentOriginalLines)
                {
                    if (currentOriginalLine != null)
                    {
                        if (item.Key)
                        {
                            // Lines without the opposite Enabled value are returned unchanged by
                            // Replace.
                            modifiedLine = currentOriginalLine.Replace("Enabled=\"No\"", "Enabled=\"Yes\"");
                        }
                        else
                        {
                            modifiedLine = currentOriginalLine.Replace("Enabled=\"Yes\"", "Enabled=\"No\"");
                        }
                    }

                    // The replacement runs on the whole text, so every identical copy of that line
                    // receives the same change.
                    finalSource = finalSource.Replace(currentOriginalLine, modifiedLine);
                }
            }


            // Logic for test/committed
            var currentStatus = isTestMode;
            
            XmlDocument xmlDoc = new XmlDocument();
            // Keeping whitespace preserves the line layout of the source. LoadXml throws if the
            // edited text is not well-formed XML.
            xmlDoc.PreserveWhitespace = true;
            xmlDoc.LoadXml(finalSource);

            // The element is encrypted with a key from Globals only when an element named Activity
            // exists. Otherwise the XML is saved unencrypted.
            if (xmlDoc.GetElementsByTagName("Activity")[0] != null &&
                xmlDoc.GetElementsByTagName("Activity")[0].Name == "Activity")
            {
                Encrypt.RijndaelSymetricKeyEncrypt(xmlDoc,
                    Globals.GetString(Globals.msb));
            }

            // The document is converted to an XElement so that ToString yields the root element's
            // markup without an XML declaration.
            var encryptedSource = XElement.Load(new XmlNodeReader(xmlDoc)); 

            // The rewritten, possibly encrypted source is stored together with the isTestMode flag
            // as passed in.
            var res = await _tasksService.ToggleIsTestMode(timestampId, encryptedSource.ToString(), currentStatus);
            return new JsonResult(res);
        }
    }
}
