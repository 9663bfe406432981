/*
 * Reads translation rows for workflow objects and assembles a downloadable support bundle for the
 * installation. GenerateSupportFile drives the bundle. It writes system details from the execution
 * controller client, database logs from GetAllLogsData, XML log-file entries from ReadDebugLog,
 * event-log data, a tenant list and copies of component configuration files into a
 * FlowsterSupportFiles folder under the install path. It then zips that folder and returns the
 * zip's bytes. ReadDebugLog calls StripIllegalXMLChars on each log file before parsing, so those
 * files can be rewritten on disk as a side effect. GenerateSupportFile logs failures and returns
 * an empty array instead of throwing.
 */
namespace RALVIDOR.Flowster.WFManagementService
{
    using Base;
    using CompatibilityManagementService.Interfaces;
    using DAL.DtoLibrary.Contexts;
    using DAL.DtoLibrary.Database;
    using LoggingService.Interfaces;
    using Microsoft.EntityFrameworkCore;
    using Newtonsoft.Json;
    using RestApi.Infrastructure.Enums;
    using RestApi.Infrastructure.Models.FlowsterInstances;
    using SettingService.Interfaces;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using System.Xml;
    using System.Xml.Serialization;
    using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
    using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
    using RestApi.Infrastructure.Exceptions;
    using RestApi.Infrastructure.ViewModels;

    public partial class WFManagementService : Interfaces.IWFManagementService
    {
        /// <summary>
        /// Picks the translation table from model.ObjectType and filters it by the key that matches
        /// model.ObjectId. When LanguageId is set, the rows are narrowed to that one language;
        /// otherwise rows for every language come back. The result is the loaded entity list typed
        /// as a non-generic IList, so callers must know the element type from the ObjectType they
        /// passed. For example, Parameter with ObjectId 5 and no LanguageId returns every
        /// WfParameterTranslations row whose WfParameterId is 5.
        /// </summary>
        public async Task<IList> GetObjectTranslations(TranslationObject model)
        {
            switch (model.ObjectType)
            {
                // AsNoTracking leaves the returned entities detached from _flowsterContext, so
                // changing them and calling SaveChanges on this context does not save those
                // changes.
                case TranslationObjectType.Category:
                    if (model.LanguageId.HasValue)
                        return await _flowsterContext.CategoryTranslations
                            .AsNoTracking()
                            .Where(o => o.CategoryId == model.ObjectId && o.LanguageId == model.LanguageId.Value)
                            .ToListAsync();
                    else
                        return await _flowsterContext.CategoryTranslations
                            .AsNoTracking()
                            .Where(o => o.CategoryId == model.ObjectId)
                            .ToListAsync();
                case TranslationObjectType.DisplayName:
                    if (model.LanguageId.HasValue)
                        return await _flowsterContext.WfDisplayNameTranslations
                            .AsNoTracking()
                            .Where(o => o.WfDisplayNameId == model.ObjectId && o.LanguageId == model.LanguageId.Value)
                            .ToListAsync();
                    else
                        return await _flowsterContext.WfDisplayNameTranslations
                            .AsNoTracking()
                            .Where(o => o.WfDisplayNameId == model.ObjectId)
                            .ToListAsync();
                case TranslationObjectType.Timestamp:
                    if (model.LanguageId.HasValue)
                        return await _flowsterContext.WfTimestampTranslations
                            .AsNoTracking()
                            .Where(o => o.WfTimestampId == model.ObjectId && o.LanguageId == model.LanguageId.Value)
                            .ToListAsync();
                    else
                        return await _flowsterContext.WfTimestampTranslations
                            .AsNoTracking()
                            .Where(o => o.WfTimestampId == model.ObjectId)
                            .ToListAsync();
                case TranslationObjectType.ParameterGroup:
                    if (model.LanguageId.HasValue)
                        return await _flowsterContext.WfParameterGroupTranslations
                            .AsNoTracking()
                            .Where(o => o.WfParameterGroupId == model.ObjectId && o.LanguageId == model.LanguageId.Value)
                            .ToListAsync();
                    else
                        return await _flowsterContext.WfParameterGroupTranslations
                            .AsNoTracking()
                            .Where(o => o.WfParameterGroupId == model.ObjectId)
                            .ToListAsync();
                case TranslationObjectType.Parameter:
                    if (model.LanguageId.HasValue)
                        return await _flowsterContext.WfParameterTranslations
                            .AsNoTracking()
                            .Where(o => o.WfParameterId == model.ObjectId && o.LanguageId == model.LanguageId.Value)
                            .ToListAsync();
                    else
                        return await _flowsterContext.WfParameterTranslations
                            .AsNoTracking()
                            .Where(o => o.WfParameterId == model.ObjectId)
                            .ToListAsync();
                case TranslationObjectType.ParameterConfig:
                    if (model.LanguageId.HasValue)
                        return await _flowsterContext.WfParameterConfigTranslations
                            .AsNoTracking()
                            .Where(o => o.WfParameterConfigId == model.ObjectId && o.LanguageId == model.LanguageId.Value)
                            .ToListAsync();
                    else
                        return await _flowsterContext.WfParameterConfigTranslations
                            .AsNoTracking()
                            .Where(o => o.WfParameterConfigId == model.ObjectId)
                            .ToListAsync();
                // Unlike the other cases, this query has no AsNoTracking, so the returned
                // InfoElementTranslations entities stay tracked by _flowsterContext.
                case TranslationObjectType.InfoElement:
                    if (model.LanguageId.HasValue)
                        return await _flowsterContext.InfoElementTranslations
                            .Where(o => o.InfoElementId == model.ObjectId && o.LanguageId == model.LanguageId.Value)
                            .ToListAsync();
                    else
                        return await _flowsterContext.InfoElementTranslations
                            .Where(o => o.InfoElementId == model.ObjectId)
                            .ToListAsync();

                // Any ObjectType without a case gives null rather than an empty list, so callers
                // need a null check.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds the support bundle and returns the zip as bytes. Any exception not caught by an
        /// inner block is logged, and the method then falls through to an empty array, so an empty
        /// result means failure rather than an empty bundle. startDate bounds the database, file
        /// and event logs. loggedInUser and loggedInDomain select the tenants for the database
        /// logs, and loggedInDomain is also passed to every system-information lookup.
        /// </summary>
        public async Task<byte[]> GenerateSupportFile(DateTime startDate, string loggedInUser, string loggedInDomain, string flowsterVersion)
        {
            try
            {
                // The local IP is the host address passed to every system-information lookup
                // below.
                var localIp = Products.Network.GetLocalIp();
                StringBuilder sb = new StringBuilder();
                sb.Append("Flowster version: " + flowsterVersion);
                sb.Append(Environment.NewLine);

                // Info.txt starts with the version string and the workflow count, then the
                // system-information section.
                int nrOfWorkflows = await GetWorkflowDisplayNameCount();
                sb.Append("Workflows count: " + nrOfWorkflows.ToString());
                sb.Append(Environment.NewLine);
                sb.Append("System information");
                sb.Append(Environment.NewLine);

                // The nine lookups differ only in the trailing integer, 0 through 8, and each
                // result is written under the label appended with it. Reordering the calls or
                // changing an integer puts values under the wrong label.
                string info = await _executionControllerClientService.GetUserInfoByIP(localIp, loggedInDomain, 0);
                sb.Append("IP: " + info);
                sb.Append(Environment.NewLine);

                info = await _executionControllerClientService.GetUserInfoByIP(localIp, loggedInDomain, 1);
                sb.Append("Machine name: " + info);
                sb.Append(Environment.NewLine);

                info = await _executionControllerClientService.GetUserInfoByIP(localIp, loggedInDomain, 2);
                sb.Append("Domain: " + info);
                sb.Append(Environment.NewLine);

                info = await _executionControllerClientService.GetUserInfoByIP(localIp, loggedInDomain, 3);
                sb.Append("OS Information: " + info);
                sb.Append(Environment.NewLine);

                info = await _executionControllerClientService.GetUserInfoByIP(localIp, loggedInDomain, 4);
                sb.Append("Physical Memory: " + info);
                sb.Append(Environment.NewLine);

                info = await _executionControllerClientService.GetUserInfoByIP(localIp, loggedInDomain, 5);
                sb.Append("Processor ID: " + info);
                sb.Append(Environment.NewLine);

                info = await _executionControllerClientService.GetUserInfoByIP(localIp, loggedInDomain, 6);
                sb.Append("CPU Speed: " + info);
                sb.Append(Environment.NewLine);

                info = await _executionControllerClientService.GetUserInfoByIP(localIp, loggedInDomain, 7);
                sb.Append("CPU Maker: " + info);
                sb.Append(Environment.NewLine);

                info = await _executionControllerClientService.GetUserInfoByIP(localIp, loggedInDomain, 8);
                sb.Append("Motherboard: " + info);
                sb.Append(Environment.NewLine);

                // The INSTALLPATH setting is the root for the staging folder, the temporary zip
                // and every component config path copied below.
                var installPath = await _settingsService.GetSettingValue(SettingEnum.INSTALLPATH, 0);

                string dirToZip = Path.Combine(installPath, "FlowsterSupportFiles");
                // Deleting a leftover folder from an earlier call keeps stale files out of the
                // zip. It also stops the File.Copy calls below, which do not overwrite, from
                // failing on an existing destination.
                if (Directory.Exists(dirToZip))
                {
                    Directory.Delete(dirToZip, true);
                }

                Directory.CreateDirectory(dirToZip);
                File.WriteAllText(Path.Combine(dirToZip, "Info.txt"), sb.ToString());
                var dbLogs = await GetAllLogsData(startDate, loggedInUser, loggedInDomain);

                // CheckCharacters = false lets the writer emit characters that XML would otherwise
                // reject, so log text with control characters does not stop serialization.
                XmlSerializer xsSubmit = new XmlSerializer(typeof(List<Log>));
                string xml = string.Empty;
                using (var sww = new StringWriter())
                {
                    using (XmlWriter writer = XmlWriter.Create(sww, new XmlWriterSettings { Indent = true, NewLineOnAttributes = true, CheckCharacters = false }))
                    {
                        xsSubmit.Serialize(writer, dbLogs);
                        xml = sww.ToString();
                    }
                }
                File.WriteAllText(Path.Combine(dirToZip, "DBLogs.xml"), xml);

                // The serializer created for the database logs is reused for the file-log list.
                var fileLogs = await ReadDebugLog(startDate);

                xml = string.Empty;
                using (var sww = new StringWriter())
                {
                    using (XmlWriter writer = XmlWriter.Create(sww, new XmlWriterSettings { Indent = true, NewLineOnAttributes = true, CheckCharacters = false }))
                    {
                        xsSubmit.Serialize(writer, fileLogs);
                        xml = sww.ToString();
                    }
                }

                File.WriteAllText(Path.Combine(dirToZip, "FileLogs.xml"), xml);

                // Event-log data is written as JSON through Json.NET rather than as XML.
                var eventLog = ReadEventLog(startDate);
                var jsonEventLog = JsonConvert.SerializeObject(eventLog);
                File.WriteAllText(Path.Combine(dirToZip, "EventLogs.json"), jsonEventLog);

                xml = string.Empty;
                // A new serializer is needed here because the list element type changes to
                // TenantDto.
                xsSubmit = new XmlSerializer(typeof(List<TenantDto>));
                using (var sww = new StringWriter())
                {
                    using (XmlWriter writer = XmlWriter.Create(sww, new XmlWriterSettings { Indent = true, NewLineOnAttributes = true, CheckCharacters = false }))
                    {
                        // Every tenant from GetAllTenants is listed, not just the user's tenants
                        // used for the database logs. Only Id, Name and Logo are copied into each
                        // DTO, so no other tenant fields reach the bundle.
                        var tenants = (await _tenantsManagementService.GetAllTenants()).Select(t =>
                            new TenantDto
                            {
                                Id = t.Id,
                                Name = t.Name,
                                Logo = t.Logo
                            }).ToList();

                        xsSubmit.Serialize(writer, tenants);
                        xml = sww.ToString();
                    }
                }
                File.WriteAllText(Path.Combine(dirToZip, "Tenants.xml"), xml);

                var Path_110_Folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

                // Each config copy below sits in its own try block. A missing or locked file is
                // logged under a label naming the component, and the bundle is built without that
                // file. check is reset to 0 before each block so that an earlier failure is not
                // logged again.
                Exception copyError = null;
                int check = 0;
                try
                {
                    string sourcePath = Path.Combine(installPath, "RestApi", "appsettings.json");
                    string destinationPath = Path.Combine(dirToZip, "RestApiAppSettings.json");
                    File.Copy(sourcePath, destinationPath);

                }
                catch (Exception ex1)
                {
                    copyError = ex1;
                    check = 1;
                }
                if (check == 1)
                {
                    await _loggingService.LogException($"GenerateSupportFile RestApi Config", copyError);
                }

                check = 0;
                try
                {
                    string sourcePath = Path.Combine(installPath, "Web", "appsettings.json");
                    string destinationPath = Path.Combine(dirToZip, "WebAppSettings.json");
                    File.Copy(sourcePath, destinationPath);

                }
                catch (Exception ex2)
                {
                    copyError = ex2;
                    check = 1;
                }
                if (check == 1)
                {
                    await _loggingService.LogException($"GenerateSupportFile Web Config", copyError);
                }

                check = 0;
                try
                {
                    string sourcePath = Path.Combine(installPath, "PlatformHealthApi", "appsettings.json");
                    string destinationPath = Path.Combine(dirToZip, "PlatformHealthApiAppSettings.json");
                    File.Copy(sourcePath, destinationPath);

                }
                catch (Exception ex4)
                {
                    copyError = ex4;
                    check = 1;
                }
                if (check == 1)
                {
                    await _loggingService.LogException($"GenerateSupportFile PlatformHealthApi Config", copyError);
                }

                check = 0;
                try
                {
                    string sourcePath = Path.Combine(installPath, "Designer", "Designer.exe.config");
                    string destinationPath = Path.Combine(dirToZip, "Designer.exe.config");
                    File.Copy(sourcePath, destinationPath);

                }
                catch (Exception ex5)
                {
                    copyError = ex5;
                    check = 1;
                }

                if (check == 1)
                {
                    await _loggingService.LogException($"GenerateSupportFile Designer Config", copyError);
                }

                check = 0;
                try
                {
                    string sourcePath = Path.Combine(installPath, "ExecutionAgent", "ExecutionAgent.exe.config");
                    string destinationPath = Path.Combine(dirToZip, "ExecutionAgent.exe.config");
                    File.Copy(sourcePath, destinationPath);

                }
                catch (Exception ex6)
                {
                    copyError = ex6;
                    check = 1;
                }
                if (check == 1)
                {
                    await _loggingService.LogException($"GenerateSupportFile ExecutionAgent Config", copyError);
                }

                check = 0;
                try
                {
                    string sourcePath = Path.Combine(installPath, "CompatibilityService", "CompatibilityService.exe.config");
                    string destinationPath = Path.Combine(dirToZip, "CompatibilityService.exe.config");
                    File.Copy(sourcePath, destinationPath);

                }
                catch (Exception ex7)
                {
                    copyError = ex7;
                    check = 1;
                }
                if (check == 1)
                {
                    await _loggingService.LogException($"GenerateSupportFile CompatibilityService Config", copyError);
                }

                check = 0;
                try
                {
                    string sourcePath = Path.Combine(installPath, "Scheduling", "appsettings.json");
                    string destinationPath = Path.Combine(dirToZip, "SchedulingAppSettings.json");
                    File.Copy(sourcePath, destinationPath);

                }
                catch (Exception ex8)
                {
                    copyError = ex8;
                    check = 1;
                }
                if (check == 1)
                {
                    await _loggingService.LogException($"GenerateSupportFile Scheduling Config", copyError);
                }

                check = 0;
                try
                {
                    string sourcePath = Path.Combine(installPath, "WebApps", "appsettings.json");
                    string destinationPath = Path.Combine(dirToZip, "WebAppsAppSettings.json");
                    File.Copy(sourcePath, destinationPath);

                }
                catch (Exception ex9)
                {
                    copyError = ex9;
                    check = 1;
                }
                if (check == 1)
                {
                    await _loggingService.LogException($"GenerateSupportFile WebApps Config", copyError);
                }

                // Format "s" gives a sortable local time whose time part looks like HH:mm:ss.
                // Colons are replaced with underscores because Windows file names cannot contain
                // them, which gives HH_mm_ss.
                var filename = "SupportFile_" + DateTime.Now.ToString("s").Replace(":", "_") + ".zip";
                // The zip is written beside the staging folder rather than inside it, so the
                // archive does not try to include itself.
                var zipFile = Path.Combine(installPath, filename);
                ZipFile.CreateFromDirectory(dirToZip, zipFile);

                // The bytes are read into memory and the temporary zip is deleted. The staging
                // folder stays on disk until the next call removes it.
                var fileBytes = File.ReadAllBytes(zipFile);
                File.Delete(zipFile);

                return fileBytes;
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"GenerateSupportFile", e);
            }
            // Reached only after the outer catch has logged the error; callers get a zero-length
            // array.
            return new byte[0];
        }

        /// <summary>
        /// Collects database Log rows whose Timestamp is strictly after startDate. The query runs
        /// once for each tenant returned for the user, and the rows from each run are appended to
        /// one list, so a user with no tenants gets an empty list. Errors are logged and rethrown,
        /// so they reach the outer catch in GenerateSupportFile.
        /// </summary>
        private async Task<List<Log>> GetAllLogsData(DateTime startDate, string loggedInUser, string loggedInDomain)
        {
            try
            {
                List<Log> dbLogs = new List<Log>();
                IQueryable<Log> logs;
                var tenants = await _tenantsManagementService.GetTenantsForUser(loggedInUser, loggedInDomain);
                foreach (Tenant t in tenants)
                {
                    logs = _flowsterContext.Log
                   .Where(x =>
                       x.Timestamp > startDate
                   );

                    // AddRange enumerates the query, which runs it against the database at this
                    // point.
                    dbLogs.AddRange(logs);
                }
                return dbLogs;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetAllLogsData()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Gathers entries from every *.log file under _assemblyDirectory and its subfolders that
        /// parses as XML. It keeps the LogItem elements whose timestamp is not earlier than
        /// dtStart. A file that fails at any step is skipped, and the loop moves on to the next
        /// file. Only a failure outside the per-file loop, such as in the directory search, is
        /// logged, and it returns an empty list.
        /// </summary>
        private async Task<List<DAL.DtoLibrary.Database.Log>> ReadDebugLog(DateTime dtStart)
        {
            try
            {
                var filelog = new List<DAL.DtoLibrary.Database.Log>();
                string[] files = System.IO.Directory.GetFiles(_assemblyDirectory, "*.log", SearchOption.AllDirectories);
                int index = 0;
                string extMessage = string.Empty;
                foreach (string str in files)
                {
                    try
                    {
                        // Each log file is cleaned in place before the XML check, so this step can
                        // rewrite a file on disk even if that file is skipped afterwards.
                        this.StripIllegalXMLChars(str, "1.1");
                        // Files that do not parse as XML are skipped without being loaded.
                        if (this.TryParseXML(str))
                        {
                            var doc = new XmlDocument();
                            doc.Load(str);
                            // Only elements named LogItem are read; other elements in the file are
                            // ignored.
                            var XmlLogs = doc.GetElementsByTagName("LogItem");
                            foreach (XmlNode xmlNode in XmlLogs)
                            {
                                // Each LogItem node is deserialized and converted to a Log before
                                // the date test.
                                var logItem = this.FromXElement<LogItem>(xmlNode);
                                var log = Create(logItem);
                                // The test keeps entries exactly at dtStart as well as later ones.
                                // With dtStart at 10:00, an entry at 10:00 is kept and one at
                                // 09:59 is dropped.
                                if (!(log.Timestamp < dtStart))
                                {
                                    // Ids come from one counter shared by all files, starting at
                                    // 0, in the order entries are accepted. They are unique within
                                    // this result but are not database ids.
                                    log.Id = index++;
                                    filelog.Insert(0, log);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Entries already added from a failing file before the error stay in the
                        // result, and the loop continues with the next file.
                        extMessage = "An error has occurred: " + ex.Message;
                        if (ex.InnerException != null)
                            extMessage += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                    }
                }
                // Insert(0) builds the list in reverse, but this final sort by Timestamp, newest
                // first, decides the returned order.
                return filelog.OrderByDescending(x => x.Timestamp).ToList();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ServiceInterface.ReadDebugLog()", ex);
                return new List<DAL.DtoLibrary.Database.Log>();
            }
        }

        /// <summary>
        /// Removes every match of a pattern chosen by XMLVersion from the file's text and saves the
        /// result back over the same file as UTF-8. The file is written only when at least one
        /// match exists. Only "1.0" and "1.1" are accepted; any other value throws, and the catch
        /// logs and rethrows that error. ReadDebugLog always passes "1.1".
        /// </summary>
        private void StripIllegalXMLChars(string filePath, string XMLVersion)
        {
            try
            {
                string text = File.ReadAllText(filePath, Encoding.UTF8);
                string illegalXMLChars = string.Empty;
                switch (XMLVersion)
                {
                    case "1.0":
                        illegalXMLChars = "#x((10?|[2-F])FFF[EF]|FDD[0-9A-F]|7F|8[0-46-9A-F]9[0-9A-F])";
                        break;
                    case "1.1":
                        illegalXMLChars = "#x((10?|[2-F])FFF[EF]|FDD[0-9A-F]|[19][0-9A-F]|7F|8[0-46-9A-F]|0?[1-8BCEF])";
                        break;
                    default:
                        throw new Exception("Error: Invalid XML Version!");
                }
                // IgnoreCase lets the hexadecimal letters in the pattern match in either case.
                Regex rx = new Regex(illegalXMLChars, RegexOptions.IgnoreCase);
                if (rx.IsMatch(text))
                {
                    text = rx.Replace(text, String.Empty);
                    File.WriteAllText(filePath, text, Encoding.UTF8);
                }
                text = string.Empty;
            }
            catch (Exception ex)
            {
                _loggingService.LogException("StripIllegalXMLChars()", ex);
                throw ex;
            }
        }
    }
}
