/*
 * Reads and writes runtime bindings and runtime groups through Entity Framework contexts, and adds
 * a few lookups for category icons, timestamp screenshots, instances, XML files and the Windows
 * event log. Most public methods follow one pattern: query the shared _flowsterContext, change the
 * tracked entities, call SaveChangesAsync, and return a bool; on any exception they log through
 * _loggingService and rethrow. InsertRuntimeBinding and RemoveRuntimeBinding work differently.
 * They first find the tenant in _flowsterMasterContext and open a separate FlowsterContext on that
 * tenant's database. They also swallow errors and return an empty string or false. Runtime
 * passwords and the returned JSON are encrypted with AES, using a key read through
 * Globals.GetString.
 */
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using DtoDatabase = RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using Dtoc = RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController;
using System.IO;
using System.Xml.Serialization;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;
using RALVIDOR.Helpers.Cryptography;
using Category = RALVIDOR.Flowster.DAL.DtoLibrary.Database.Category;
using System.Xml;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Base;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        /// <summary>
        /// Treats the argument as a file path, not as XML text. Returns true only when the file
        /// exists and its whole content loads into an XmlDocument. A missing file or malformed
        /// content gives false.
        /// </summary>
        private bool TryParseXML(string xml)
        {
            try
            {
                if (File.Exists(xml))
                {
                    // The whole file is read into memory as one string before parsing.
                    string xmlString = new StreamReader(xml).ReadToEnd();

                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver, LoadXml does not fetch external DTDs or entities that the
                    // document references.
                    xmlDoc.XmlResolver = null;

                    // A parse failure is turned into false here, so only errors from the existence
                    // check or file reading reach the outer handler, which logs them and rethrows.
                    try
                    {
                        xmlDoc.LoadXml(xmlString);
                        return true;
                    }
                    catch
                    {
                        return false;
                    }
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                _loggingService.LogException("TryParseXML()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Only builds a Log entity from a LogItem. Nothing is added to a context or saved here.
        /// The exception text is the string form of ExceptionItem, and any error during mapping is
        /// logged and rethrown.
        /// </summary>
        private DtoDatabase.Log Create(LogItem logItem)
        {
            try
            {
                return new DtoDatabase.Log
                {
                    ApplicationHash = logItem.AppHash,
                    Message = logItem.Message,
                    Timestamp = logItem.Time,
                    Type = logItem.LogType,
                    Username = logItem.User,
                    Exception = logItem.ExceptionItem.ToString(),
                };
            }
            catch (Exception ex)
            {
                _loggingService.LogException("Create()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Wandelt ein XElement in ein Typediges Object um
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="xElement">das Xelement</param>
        /// <returns></returns>
        private T FromXElement<T>(System.Xml.XmlNode xElement)
        {
            // Turns the node back into text and lets XmlSerializer build a T from it. The node's
            // root element must match the root that XmlSerializer expects for T, otherwise
            // Deserialize throws and the error is logged and rethrown.
            try
            {
                // OuterXml includes the node's own tag, which is what the serializer needs as its
                // root. It is encoded as UTF-8 bytes so it can be read as a stream.
                using (MemoryStream fileStream = new MemoryStream(Encoding.UTF8.GetBytes(xElement.OuterXml)))
                {
                    XmlSerializer ser = new XmlSerializer(typeof(T));
                    return (T)ser.Deserialize(fileStream);
                }
            }
            catch (Exception ex)
            {
                _loggingService.LogException("FromXElement()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// list all event log entries from the given date on
        /// </summary>
        /// <param name="dtStart"></param>
        /// <returns></returns>
        private List<EventLogEntry> ReadEventLog(DateTime? dtStart)
        {
            try
            {
                // An entry matches when its source, lowercased, contains this text. For example, a
                // source named "FlowsterAgent" becomes "flowsteragent" and matches.
                string logSource = "flowster";
                List<EventLogEntry> logEntries = new List<EventLogEntry>();
                try
                {
                    // Keeps Application-log entries written strictly after dtStart, sorted newest
                    // first by TimeWritten. If dtStart is null, the lifted comparison is false for
                    // every entry, so the list comes back empty.
                    logEntries = new EventLog("Application").Entries.Cast<EventLogEntry>()
                        .Where(entry => entry.TimeGenerated > dtStart && entry.Source.ToLower().Contains(logSource))
                        .OrderByDescending(entry => entry.TimeWritten).ToList();

                }
                catch (Exception ex)
                {
                    // Errors while reading the log are only logged, and the empty list created
                    // above is returned instead of an exception.
                    _loggingService.LogException("ReadEventLogInner()", ex);
                }

                return logEntries;
            }
            catch (Exception ex)
            {
                _loggingService.LogException("ReadEventLog()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Adds a runtime
        /// </summary>
        /// <param name="runtime">Object to add</param>
        /// <returns>result of the action</returns>
        public async Task<bool> AddRuntime(RuntimeBindingDto runtime)
        {
            try
            {
                // Copies the DTO fields onto a new entity. The password is stored exactly as
                // supplied, with no encryption step here.
                DtoDatabase.RuntimeBinding entity = new DtoDatabase.RuntimeBinding
                {
                    Domain = runtime.Domain,
                    Endpoint = runtime.Endpoint,
                    IdRuntimeGroup = runtime.IdRuntimeGroup,
                    IdRuntimeType = runtime.IdRuntimeType,
                    LastScore = runtime.LastScore == null ? 0 : runtime.LastScore,
                    Password = runtime.Password,
                    RuntimeGroup = (DtoDatabase.RuntimeGroup)runtime.RuntimeGroup,
                    UserName = runtime.UserName,
                    UseStaticConnection = runtime.UseStaticConnection,
                    Maintenance = runtime.Maintenance
                };

                _flowsterContext.RuntimeBinding.Add(entity);

                // Returns true when at least one row was written.
                return await _flowsterContext.SaveChangesAsync() > 0;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("AddRuntime()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Adds a runtime group
        /// </summary>
        /// <param name="group">Object to add</param>
        /// <returns>result of the action</returns>
        public async Task<bool> AddRuntimeGroup(RuntimeGroupDto group)
        {
            try
            {
                // Only the name is copied; the new group has no runtimes or security mappings yet.
                DtoDatabase.RuntimeGroup entity = new DtoDatabase.RuntimeGroup
                {
                    GroupName = group.GroupName
                };

                _flowsterContext.RuntimeGroup.Add(entity);

                return await _flowsterContext.SaveChangesAsync() > 0;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("AddRuntimeGroup()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Edits a runtime group
        /// </summary>
        /// <param name="runtimeGroup">Object to edit</param>
        /// <returns>result of the action</returns>
        public async Task<bool> EditRuntimeGroup(RuntimeGroupDto runtimeGroup)
        {
            try
            {
                // Finds the group by Id. Only GroupName is changed.
                var runtimeGroupFound = await _flowsterContext.RuntimeGroup.Where(a => a.Id == runtimeGroup.Id).FirstOrDefaultAsync();

                runtimeGroupFound.GroupName = runtimeGroup.GroupName;

                // If the new name equals the stored one, change tracking sees no modification,
                // SaveChangesAsync returns 0, and the method returns false.
                return await _flowsterContext.SaveChangesAsync() > 0;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("AddRuntimeGroup()", ex);
                throw ex;
            }
        }
      
        /// <summary>
        /// check if runtime group name exists
        /// </summary>
        /// <param name="runtimeGroup">Object to check</param>
        /// <returns>result of the action</returns>
        public async Task<bool> CheckRuntimeGroupNameExists(RuntimeGroupDto runtimeGroup)
        {
            try
            {
                // Uppercases both sides, so the check ignores case; for example, "Prod" matches an
                // existing "PROD". Any matching row counts, including the group being edited.
                var doesExist = await _flowsterContext.RuntimeGroup.Where(a => a.GroupName.ToUpper() == runtimeGroup.GroupName.ToUpper()).FirstOrDefaultAsync() != null;

                return doesExist;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("AddRuntimeGroup()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Edit a runtime
        /// </summary>
        /// <param name="runtime">Object to edit</param>
        /// <returns>result of the action</returns>
        public async Task<bool> EditRuntime(RuntimeBindingDto runtime)
        {
            try
            {
                // Loads the tracked binding by Id so that the property changes below are saved as
                // an update.
                DtoDatabase.RuntimeBinding runtimeFound = await _flowsterContext.RuntimeBinding.Where(a => a.Id == runtime.Id).FirstOrDefaultAsync();

                runtimeFound.IdRuntimeGroup = runtime.IdRuntimeGroup;

                // Loads the target group and sets the navigation property to it, so the foreign
                // key and the navigation point to the same group when saved.
                DtoDatabase.RuntimeGroup runtimeGroup = await _flowsterContext.RuntimeGroup.Where(a => a.Id == runtime.IdRuntimeGroup).FirstOrDefaultAsync(); 

                runtimeFound.RuntimeGroup = runtimeGroup;
                runtimeFound.Domain = runtime.Domain;
                runtimeFound.Endpoint = runtime.Endpoint;
                runtimeFound.UserName = runtime.UserName;
                runtimeFound.Password = runtime.Password;
                // As in AddRuntime, a null LastScore becomes 0.
                runtimeFound.LastScore = runtime.LastScore == null ? 0 : runtime.LastScore;
                runtimeFound.UseStaticConnection = runtime.UseStaticConnection;
                runtimeFound.Maintenance = runtime.Maintenance;

                // The row count is ignored, so this method returns true even when nothing changed,
                // unlike EditRuntimeGroup.
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("EditRuntime()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Delete a runtime
        /// </summary>
        /// <param name="runtimeId">id of the runtime to delete</param>
        /// <returns>result of the action</returns>
        public async Task<bool> RemoveRuntime(int runtimeId)
        {
            try
            {
                // Looks up the binding by Id, marks it for deletion and saves; true means a row
                // was deleted.
                DtoDatabase.RuntimeBinding runtimeFound = await _flowsterContext.RuntimeBinding.Where(a => a.Id == runtimeId)
                    .FirstOrDefaultAsync();

                _flowsterContext.RuntimeBinding.Remove(runtimeFound);

                return await _flowsterContext.SaveChangesAsync() > 0;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("RemoveRuntime()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Delete a runtime group
        /// </summary>
        /// <param name="groupId">id of the group to delete</param>
        /// <returns>result of the action</returns>
        public async Task<bool> RemoveRuntimeGroup(int groupId)
        {
            try
            {
                // The query is deferred. Count() runs it once, and RemoveRange runs it again to
                // collect the mapping rows.
                var groupMappings = from a in _flowsterContext.RuntimeGroupSecurityGroupMapping where a.IdRuntimeGroup == groupId select a;

                // Security-group mappings of the group are marked for deletion so they go out with
                // the group in the same save.
                if (groupMappings != null && groupMappings.Count() > 0) // if there are mappings then clean up first
                {
                    _flowsterContext.RuntimeGroupSecurityGroupMapping.RemoveRange(groupMappings);
                }

                DtoDatabase.RuntimeGroup groupFound = await _flowsterContext.RuntimeGroup.Where(a => a.Id == groupId).FirstOrDefaultAsync();

                // All runtime bindings of the group are loaded and deleted with it.
                var runtimeBindinglist = await _flowsterContext.RuntimeBinding.Where(a => a.IdRuntimeGroup == groupFound.Id).ToListAsync();

                _flowsterContext.RuntimeBinding.RemoveRange(runtimeBindinglist);

                _flowsterContext.RuntimeGroup.Remove(groupFound);

                // A single SaveChangesAsync commits the removal of the mappings, the bindings and
                // the group together; true when at least one row was deleted.
                return await _flowsterContext.SaveChangesAsync() > 0;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("RemoveRuntimeGroup()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// InsertRuntimeBinding, bq. if the endpoint is using a delayed startup
        /// after adding or updating make live on all runtimes
        /// </summary>        
        /// <param name="runtimeGroup">RuntimeGroup</param>
        /// <param name="runtimeEndpoint">endpoint hostname</param>
        /// <param name="user">username</param>
        /// <param name="password">password</param>
        /// <param name="domain">domain</param>
        /// <param name="returnString">Json from runtime</param>
        /// <returns></returns>
        public async Task<string> InsertRuntimeBinding(int runtimeType, string runtimeGroup, string runtimeEndpoint, string user, string password, string domain, string returnString, int tenantId)
        {
            try
            {
                // The tenant must exist in the master database; otherwise the method returns an
                // empty string without touching any tenant data.
                var tenant = await _flowsterMasterContext.Tenant
                    .FirstOrDefaultAsync(t => t.Id == tenantId);

                if (tenant != null)
                {
                    // The tenant's database connection string is taken from the mapping row whose
                    // Id equals the tenant's Id.
                    var dbConnstr = await _flowsterMasterContext.MappingTenantDatabase
                        .Where(t => t.Id == tenant.Id)
                        .Select(t => t.Database).FirstOrDefaultAsync();
                    // A new context for the tenant database is opened and disposed at the end;
                    // none of this work goes through _flowsterContext.
                    using (var context = new RALVIDOR.Flowster.DAL.DtoLibrary.Contexts.FlowsterContext(dbConnstr))
                    {
                        var dns = runtimeEndpoint;
                        // Resolves the given endpoint through DNS to its host name, which is used
                        // as the comparison key below.
                        var compareStr = System.Net.Dns.GetHostEntry(dns).HostName;

                        var existing_Group = context.RuntimeGroup
                            .FirstOrDefault(x => x.GroupName == runtimeGroup);

                        // Loads every binding into memory and resolves each stored endpoint
                        // through DNS. A short name and a fully qualified name that resolve to the
                        // same host therefore count as the same runtime. This costs one lookup per
                        // stored binding, and a failed lookup throws, which makes the method
                        // return an empty string.
                        var existing_Runtime = context.RuntimeBinding.ToList().FirstOrDefault(x => System.Net.Dns.GetHostEntry(x.Endpoint).HostName == compareStr);

                        //add new runtimeGroup if not exists; set type to TDM, if runtimeType is 3 (=TDM)
                        if (existing_Group == null)
                        {
                            // The group's Type stays null unless runtimeType is 3, in which case
                            // it is true.
                            bool? type = null;
                            if (runtimeType == 3)
                            {
                                type = true;
                            }

                            existing_Group = new RALVIDOR.Flowster.DAL.DtoLibrary.Database.RuntimeGroup() { GroupName = runtimeGroup, Type = type };
                            context.RuntimeGroup.Add(existing_Group);                            
                        }

                        // Saving here means a newly added group already has its database key when
                        // existing_Group.Id is read for the new binding.
                        await context.SaveChangesAsync();
                            
                        //update endpoint and type or insert
                        if (existing_Runtime == null)
                        {
                            // A new binding starts with LastScore 0, and its password is encrypted
                            // with AES before storage.
                            context.RuntimeBinding.Add(new RALVIDOR.Flowster.DAL.DtoLibrary.Database.RuntimeBinding()
                            {
                                IdRuntimeGroup = existing_Group.Id,
                                IdRuntimeType = runtimeType,
                                Endpoint = runtimeEndpoint,
                                LastScore = 0,
                                UserName = user,
                                Password = RALVIDOR.Helpers.Cryptography.Encrypt.WithAES(password, Globals.GetString(Globals.lsb)),
                                Domain = domain
                            });
                        }
                        else
                        {
                            // An existing binding keeps its group and LastScore. Endpoint, type,
                            // user, domain and the newly encrypted password are overwritten.
                            existing_Runtime.Endpoint = runtimeEndpoint;
                            existing_Runtime.IdRuntimeType = runtimeType;
                            existing_Runtime.UserName = user;
                            existing_Runtime.Domain = domain;
                            existing_Runtime.Password = RALVIDOR.Helpers.Cryptography.Encrypt.WithAES(password, Globals.GetString(Globals.lsb));
                        }

                        await context.SaveChangesAsync();

                        // An empty or null returnString gives an empty result; anything else is
                        // returned AES-encrypted with the same key as the passwords.
                        string returnStr = "";

                        if (!string.IsNullOrEmpty(returnString))
                        {
                            returnStr = RALVIDOR.Helpers.Cryptography.Encrypt.WithAES(returnString, Globals.GetString(Globals.lsb));
                        }

                        return returnStr;
                    }
                }
                else { return ""; }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("InsertRuntimeBinding()", ex);
                // Any failure gives an empty string, which the caller cannot tell apart from an
                // empty returnString or an unknown tenant.
                return "";
            }
        }

        /// <summary>
        /// Removes RuntimeBinding and - it there are no more runtimes left in the group - also the RuntimeGroup
        /// </summary>        
        /// <param name="endpoint">Host to remove</param>
        /// <returns></returns>
        public async Task<bool> RemoveRuntimeBinding(string endpoint, int tenantId)
        {
            try
            {
                var tenant = await _flowsterMasterContext.Tenant
                    .FirstOrDefaultAsync(t => t.Id == tenantId);

                if (tenant != null)
                {
                    var dbConnstr = await _flowsterMasterContext.MappingTenantDatabase
                        .Where(t => t.Id == tenant.Id)
                        .Select(t => t.Database).FirstOrDefaultAsync();
                    using (var context = new RALVIDOR.Flowster.DAL.DtoLibrary.Contexts.FlowsterContext(dbConnstr))
                    {
                        // Matches endpoints by exact string, without the DNS resolution that
                        // InsertRuntimeBinding uses.
                        var runtimes = context.RuntimeBinding
                        .Where(rb => rb.Endpoint == endpoint);
                        // The group to check is taken from the first matching binding. It stays -1
                        // when no binding has this endpoint.
                        var wb = await runtimes.FirstOrDefaultAsync();
                        int groupID = -1;

                        if (wb != null)
                        {
                            groupID = wb.IdRuntimeGroup;
                        }

                        // Every binding with this endpoint is deleted, not only the first one.
                        if (runtimes.Any())
                        {
                            context.RuntimeBinding.RemoveRange(runtimes);
                            await context.SaveChangesAsync();
                        }

                        //if there are no more runtimeBindings in the current runtimeGroup then remove also the runtimeGroup                        

                        if (!context.RuntimeBinding.Where(rb => rb.IdRuntimeGroup == groupID).Any())
                        {
                            // Loads the group together with its bindings and security mappings.
                            // When groupID is -1, or the group has already gone, no group is found
                            // and nothing more is removed.
                            var group = context.RuntimeGroup
                                .Include(x => x.RuntimeBinding)
                                .Include(x => x.RuntimeGroupSecurityGroupMapping)
                                .Where(rb => rb.Id == groupID)
                                .FirstOrDefault();

                            if (group != null)
                            {
                                // The mappings are deleted and saved before the group itself is
                                // removed.
                                context.RuntimeGroupSecurityGroupMapping.RemoveRange(group.RuntimeGroupSecurityGroupMapping);
                                await context.SaveChangesAsync();                            

                                context.RuntimeGroup.Remove(group);
                                await context.SaveChangesAsync();

                                // Timestamps that pointed to the removed group are set to -1, so
                                // no row keeps the deleted group's Id.
                                foreach (var item in context.WfTimestamp.Where(wft => wft.IdRuntimeGroup == group.Id))
                                {
                                    item.IdRuntimeGroup = -1;
                                }
                                await context.SaveChangesAsync();
                            }
                        }
                        // Returns true even when no binding matched the endpoint.
                        return true;
                    }
                }
                else { return false; }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("RemoveRuntimeBinding()", ex);
                return false;
            }            
        }

        /// <summary>
        /// get the current workflow category image
        /// </summary>       
        /// <param name="id">id of the category from database</param>
        /// <returns>Binary Content</returns>
        public async Task<byte[]> GetWorkflowCategoryImage(int id)
        {
            try
            {
                // Loads the whole category row and returns only its Icon bytes. For an unknown id
                // the lookup gives null, the property access throws, and the error is logged and
                // rethrown.
                var icon = await _flowsterContext.Category.Where(a => a.Id == id).FirstOrDefaultAsync();
                return icon.Icon;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetWorkflowCategoryImage()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// get the current workflow timestamp picture
        /// </summary>       
        /// <param name="timestampId">id of the workflow timestamp from database</param>
        /// <returns>Binary Content</returns>
        public async Task<byte[]> GetWorkflowTimestampScreenshot(int timestampId)
        {
            try
            {
                // Loads the timestamp row by Id and returns its Screenshot bytes. An unknown id
                // fails the same way as in GetWorkflowCategoryImage.
                var screenshot = await _flowsterContext.WfTimestamp.Where(a => a.Id == timestampId).FirstOrDefaultAsync();
                return screenshot.Screenshot;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetWorkflowTimestampScreenshot(timestampId)", ex);
                throw ex;
            }
        }

        /// <summary>
        /// get the current flowster instance 
        /// </summary>       
        /// <param name="id">id of the flowster instane from database</param>
        /// <returns>the instance</returns>
        public async Task<CInstance> GetFlowsterInstance(int id)
        {
            try
            {
                // The entity found by Id, or null when none matches, is handed to the CInstance
                // constructor, which builds the returned object.
                var instance = await _flowsterContext.FlowsterInstance.Where(a => a.Id == id).FirstOrDefaultAsync();

                return new CInstance(instance);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetFlowsterInstance()", ex);
                throw ex;
            }
        }
    }
}
