using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.XPath;

namespace RALVIDOR.Flowster.ReportingManagementService
{
    public partial class ReportingManagementService : IReportingManagementService
    {
        /// <summary>
        /// Returns an empty list when no LoggingView row exists for the timestamp. A null
        /// ParametersData makes JsonConvert throw, and that exception is logged and rethrown.
        /// </summary>
        public async Task<List<ReportingParameter>> GetReportingParametersForTimestamp(int timestampId)
        {
            try
            {
                var loggingView = await _flowsterContext.LoggingView
                    .AsNoTracking()
                    .FirstOrDefaultAsync(a => a.TimestampId == timestampId);

                if (loggingView != null)
                {
                    // need to deserialize loggingview.ParametersData and return it
                    return JsonConvert.DeserializeObject<List<ReportingParameter>>(loggingView.ParametersData);
                }
                else
                {
                    return new List<ReportingParameter>();
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("Administration error: GetReportingParametersForTimestamp: ", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Inserts or overwrites the single LoggingView row for a timestamp and returns its Id, or
        /// -1 when SaveChanges reports no rows written.
        /// </summary>
        public async Task<int> SaveLoggingview(int timestampId, List<ReportingParameter> reportingParameters)
        {
            try
            {
                var loggingView = await _flowsterContext.LoggingView
                    .FirstOrDefaultAsync(a => a.TimestampId == timestampId);

                if (loggingView == null)
                {
                    // create new
                    loggingView = new DAL.DtoLibrary.Database.LoggingView();

                    loggingView.ParametersData = JsonConvert.SerializeObject(reportingParameters);
                    loggingView.TimestampId = timestampId;
                    await _flowsterContext.LoggingView.AddAsync(loggingView);
                }
                else
                {
                    // update
                    loggingView.ParametersData = JsonConvert.SerializeObject(reportingParameters);
                    loggingView.TimestampId = timestampId;
                }

                var result = await _flowsterContext.SaveChangesAsync();
                // An update that leaves ParametersData unchanged is not written, so SaveChanges
                // returns 0 and the caller gets -1 even though the row exists.
                if (result <= 0)
                {
                    return -1;
                }

                // For a new row, Id is filled in by EF Core during SaveChanges, so it must be read
                // after the save.
                return loggingView.Id;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("Administration error: GetReportingParametersForTimestamp: ", ex);
                throw ex;
            }
        }

        public async Task<GroupChildDto> GetChildById(int childId)
        {
            return await _userManagementService.GetUserById(childId);
        }

        /// <summary>
        /// Decrypts the definition first if needed, then looks for an Approval element under any
        /// namespace prefix declared in scope at the root element.
        /// </summary>
        public bool ContainsApprovalActivity(string source)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.PreserveWhitespace = true;
                doc.LoadXml(source);

                // The XmlNodeList indexer returns null when there is no match, so this only tests
                // whether an EncryptedData element exists. Only the first one is handled.
                if (doc.GetElementsByTagName("EncryptedData")[0] != null)
                {
                    if (doc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
                    {
                        // Decrypts in place inside doc, so the InnerXml read below already holds
                        // the plain definition.
                        RALVIDOR.Helpers.Cryptography.Decrypt.RijndaelSymetricKeyDecrypt(doc, Globals.GetString(Globals.msb));
                    }
                }

                // scan for approval activity
                XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = null };
                // XmlResolver is null here and on doc, so no external resource is fetched while
                // parsing.
                XPathDocument xpathDoc = new XPathDocument(XmlReader.Create(new StringReader(doc.InnerXml), readerSettings));
                XPathNavigator navigator = xpathDoc.CreateNavigator();
                navigator.MoveToFollowing(XPathNodeType.Element);
                var prefixList = navigator.GetNamespacesInScope(XmlNamespaceScope.All).Select(a => a.Key);
                foreach (var prefix in prefixList)
                {
                    // we found our namespace - check
                    if (doc.InnerXml.Contains(prefix + ":Approval"))
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                // This method is synchronous, so the logging task is started but not awaited
                // before the rethrow.
                var result = _loggingService.LogException("ContainsApprovalActivity()", ex);
                throw ex;
            }
        }

        public async Task<TopStatistics> TopStatistics()
        {
            try
            {
                TopStatistics ts = new TopStatistics();
                // Counts "action" log rows per workflow display name. Grouping guarantees unique
                // keys for ToDictionaryAsync.
                ts.TopWorkflows = await _flowsterContext.WfLog.AsNoTracking().Include(wl => wl.WfTimestamp).Where(wl => wl.Type == "action")
                        .GroupBy(wl => wl.WfTimestamp.WfVersion.WfDisplayName.DisplayName)
                        .Select(group => new KeyValuePair<string, int>(group.Key, group.Count()))
                        .ToDictionaryAsync(x => x.Key, x => x.Value);
                // Rebuilt in descending count order so enumeration lists the most-run first. For
                // example, {A:3, B:7} becomes B, A.
                ts.TopWorkflows = ts.TopWorkflows.OrderByDescending(x => x.Value).ToDictionary(x => x.Key, x => x.Value);

                // Grouped by Identifier alone, so the same identifier in two domains is merged
                // into one entry. The domain-qualified element selector does not affect Count.
                ts.TopUsers = await _flowsterContext.WfLog.AsNoTracking().Where(wl => wl.Type == "action")
                        .GroupBy(wl => wl.GroupChild.Identifier, wl => wl.GroupChild.Domain + "\\" + wl.GroupChild.Identifier)
                        .Select(group => new KeyValuePair<string, int>(group.Key, group.Count()))
                        .ToDictionaryAsync(x => x.Key, x => x.Value);

                ts.TopUsers = ts.TopUsers.OrderByDescending(x => x.Value).ToDictionary(x => x.Key, x => x.Value);

                return ts;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("TopStatistics()", ex);
                throw ex;
            }
        }


        public async Task<TopStatistics> TopStatisticsForUser(int userId)
        {
            try
            {
                TopStatistics ts = new TopStatistics();

                // Restricted to one user's rows. TopUsers below therefore has at most one entry,
                // and both dictionaries are empty if the user has no "action" rows.
                ts.TopWorkflows = await _flowsterContext.WfLog.AsNoTracking().Include(wl => wl.WfTimestamp).Where(wl => wl.Type == "action" && wl.IdGroupChild == userId)
                    .GroupBy(wl => wl.WfTimestamp.WfVersion.WfDisplayName.DisplayName)
                    .Select(group => new KeyValuePair<string, int>(group.Key, group.Count()))
                    .ToDictionaryAsync(x => x.Key, x => x.Value);

                ts.TopWorkflows = ts.TopWorkflows.OrderByDescending(x => x.Value).ToDictionary(x => x.Key, x => x.Value);

                ts.TopUsers = await _flowsterContext.WfLog.AsNoTracking().Where(wl => wl.Type == "action" && wl.IdGroupChild == userId)
                        .GroupBy(wl => wl.GroupChild.Identifier, wl => wl.GroupChild.Domain + "\\" + wl.GroupChild.Identifier)
                        .Select(group => new KeyValuePair<string, int>(group.Key, group.Count()))
                        .ToDictionaryAsync(x => x.Key, x => x.Value);

                ts.TopUsers = ts.TopUsers.OrderByDescending(x => x.Value).ToDictionary(x => x.Key, x => x.Value);

                return ts;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("TopStatisticsForUser()", ex);
                throw ex;
            }
        }

        public async Task<bool> UpdatePersistanceLogs(string workflowId, int userId, DateTime? startExecution, DateTime? endExecution, string status)
        {
            try
            {
                // Only the last row for the workflow is considered. If it is still open (no
                // EndExecution), it is closed. Otherwise a new row is started.
                var persistanceLogsItem = _flowsterContext.PersistanceLogs.LastOrDefault(a => a.WorkflowGuid == workflowId);

                if ((persistanceLogsItem != null) &&
                    (!persistanceLogsItem.EndExecution.HasValue))
                {
                    // A call on an open row that supplies no endExecution changes nothing, though
                    // a save still runs.
                    if (endExecution.HasValue)
                    {
                        persistanceLogsItem.EndExecution = endExecution;
                        persistanceLogsItem.Status = status;
                    }
                }
                else
                {
                    // Status comes from whichever of start or end is supplied. If neither is
                    // given, the row holds only the user and workflow.
                    var persistanceLogsItem2 = new DAL.DtoLibrary.Database.PersistanceLogs()
                    {
                        UserId = userId,
                        WorkflowGuid = workflowId,
                    };

                    if (startExecution.HasValue)
                    {
                        persistanceLogsItem2.StartExecution = startExecution;
                        persistanceLogsItem2.Status = status;
                    }

                    if (endExecution.HasValue)
                    {
                        persistanceLogsItem2.EndExecution = endExecution;
                        persistanceLogsItem2.Status = status;
                    }

                    _flowsterContext.PersistanceLogs.Add(persistanceLogsItem2);
                }

                await _flowsterContext.SaveChangesAsync();
                // Returns true whether or not any row was actually written.
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("UpdatePersistanceLogs()", ex);
                throw ex;
            }
        }

        public List<PersistanceLogDto> GetPersistanceLogsByWorkflowID(string workflowId)
        {
            try
            {
                var persistanceLogsList = _flowsterContext.PersistanceLogs
                    .AsNoTracking()
                    .Where(a => a.WorkflowGuid == workflowId)
                    .Select(a => new PersistanceLogDto()
                    {
                        ID = a.Id,
                        WorkflowGUID = a.WorkflowGuid,
                        UserID = a.UserId,
                        Status = a.Status,
                        StartExecution = a.StartExecution,
                        EndExecution = a.EndExecution
                    }).ToList();

                return persistanceLogsList;
            }
            catch (Exception ex)
            {
                var result = _loggingService.LogException("GetPersistanceLogsByWorkflowID()", ex);
                throw ex;
            }
        }

        public List<PersistanceLogDto> GetPersistanceLogsByWorkflowId(string workflowId)
        {
            try
            {
                var persistanceLogsList = _flowsterContext.PersistanceLogs
                    .AsNoTracking()
                    .Where(a => a.WorkflowGuid == workflowId)
                    .Select(a => new PersistanceLogDto()
                    {
                        ID = a.Id,
                        WorkflowGUID = a.WorkflowGuid,
                        UserID = a.UserId,
                        Status = a.Status,
                        StartExecution = a.StartExecution,
                        EndExecution = a.EndExecution
                    }).ToList();

                return persistanceLogsList;
            }
            catch (Exception ex)
            {
                var result = _loggingService.LogException("GetPersistanceLogsByWorkflowId()", ex);
                throw ex;
            }
        }

#if LEFT_OUT // repeats GetSuccessfulVsFailedCount, built in ReportingManagementService.14.cs: this copy reads a table WFLOGS with a WfVersionId column through BasicDataAccessGetSQL and Globals.connectionString, none of which exist in the project
        public async Task<List<KeyValuePair<string, int>>> GetSuccessfulVsFailedCount()
        {
            List<KeyValuePair<string, int>> succesfulVsFailedCount = new List<KeyValuePair<string, int>>();

            try
            {
                BasicDataAccessGetSQL basicDataAccess = new BasicDataAccessGetSQL();
                string connectionString = Globals.connectionString;
                // Across all workflows, "action" log rows are reported as success and "state" rows
                // as fail.
                string sqlCommand = $"Select (select COUNT(w.WfVersionId) from [WFLOGS] as w where w.[Type] = 'action') as success, (select COUNT(w.WfVersionId) from[WFLOGS] as w where w.[Type] = 'state') as fail";
                CommandType commandType = CommandType.Text;
                string tableName = "WFLOGS";
                Dictionary<string, object> data = new Dictionary<string, object>();
                DataTable result = basicDataAccess.Get(connectionString, sqlCommand, commandType, tableName, data);

                // Returns an empty list when the query yields no row.
                if (result != null && result.Rows.Count > 0)
                {
                    var row = result.Rows[0];
                    // SQL Server COUNT returns int, which is what this unboxing cast expects.
                    int success = (int)(row["success"]);
                    int fail = (int)(row["fail"]);
                    KeyValuePair<string, int> successPair = new KeyValuePair<string, int>("Success", success);
                    KeyValuePair<string, int> failPair = new KeyValuePair<string, int>("Fail", fail);

                    succesfulVsFailedCount.Add(successPair);
                    succesfulVsFailedCount.Add(failPair);
                }

                return succesfulVsFailedCount;
                
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("TotalWorkflowsRanCount()", ex);
                throw ex;
            }
        }
#endif

        public async Task<int> GetDisplayNameCount()
        {
            try
            {
                // Counts display names that are not deleted and whose category is neither hidden
                // (OrderIndex -1) nor a snippet category. Each must also have at least one version
                // with a timestamp whose type is not "deleted".
                var count = await _flowsterContext.WfDisplayName.AsNoTracking()
                       .Include(wdn => wdn.Category)
                       .Include(wdn => wdn.WfVersion)
                       .Where(x => x.IsDeleted != true 
                       && x.Category.OrderIndex != -1 && x.Category.IsSnippetCategory != true
                       && x.WfVersion.Any(y => y.WfTimestamp.Any(z => z.Type != "deleted")))
                       .CountAsync();

                return count;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetDisplayNameCount()", ex);
                throw ex;
            }
        }
    }
}
