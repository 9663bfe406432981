/*
 * Backs the web designer with data from FlowsterContext. It reads a stored workflow source by
 * timestamp id, decrypts it when needed and has the compatibility service build an
 * ActivityInfoModel from it. In the other direction it turns a JSON workflow model into XAML,
 * stores it encrypted on the timestamp record and queues a PendingWorkflows row for a designer
 * run. Checkout guids are plain rows per user in DesignerCheckout. Failures inside the try blocks
 * are logged; GetWorkflowByTimestampId then returns an empty model, while the others rethrow.
 */
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.WebDesigner.Globals;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.WorkflowDesigner;
using RALVIDOR.Flowster.WorkflowDesignerService.Interfaces;
using RALVIDOR.Helpers;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.WorkflowDesignerService
{
    /// <summary>
    /// Designer operations over FlowsterContext. Workflow sources are encrypted at rest and
    /// converted through the compatibility service.
    /// </summary>
    public class WorkflowDesignerService : IWorkflowDesignerService
    {
        /// <summary>
        /// Shared by all calls; each SaveChangesAsync commits whatever the earlier steps of that
        /// method added or modified.
        /// </summary>
        private readonly FlowsterContext _flowsterContext;
        private readonly IWorkflowDesignerCompatibilityService _workflowDesignerCompatibilityService;
        private readonly ILoggingService _loggingService;

        public WorkflowDesignerService(FlowsterContext flowsterContext,
                                        IWorkflowDesignerCompatibilityService workflowDesignerCompatibilityService,
                                        ILoggingService loggingService)
        {
            _flowsterContext = flowsterContext;
            _workflowDesignerCompatibilityService = workflowDesignerCompatibilityService;
            _loggingService = loggingService;
        }

        /// <summary>
        /// Skips rows whose Type is "deleted" in any letter case. It decrypts the XML source in
        /// place when it holds an EncryptedData element and passes the resulting text to
        /// GetWorkflowStructureBySource. Any exception is logged and an empty ActivityInfoModel is
        /// returned instead.
        /// </summary>
        public async Task<ActivityInfoModel> GetWorkflowByTimestampId(int id)
        {
            try
            {
                var wfTimestamp = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(a => a.Id == id && a.Type.ToLower() != "deleted");
                XmlDocument doc = new XmlDocument();
                // With no resolver, the parser does not fetch DTDs or external entities referenced
                // by the stored source.
                doc.XmlResolver = null;
                if (wfTimestamp != null)
                {

                    // Whitespace nodes from the source are kept, so the XML passed on keeps its
                    // original formatting.
                    doc.PreserveWhitespace = true;
                    doc.LoadXml(wfTimestamp.Source);

                    // Only the first EncryptedData element in document order is checked; the
                    // Globals.msb key is the same one SaveAndSubmitTemporaryWorkflow uses to
                    // encrypt.
                    if (doc.GetElementsByTagName("EncryptedData")[0] != null && doc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
                    {
                        // If there is encryption on XML decrypt it
                        Decrypt.RijndaelSymetricKeyDecrypt(doc, Globals.GetString(Globals.msb));
                    }
                }

                // Round-trips the XmlDocument through XElement to get the string form the
                // compatibility service takes.
                XElement doc2 = XElement.Load(new XmlNodeReader(doc));
                return await _workflowDesignerCompatibilityService.GetWorkflowStructureBySource(doc2.ToString());
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("WorkflowDesignerService.GetWorkflowByTimestampId", ex);
            }
            return new ActivityInfoModel();
        }

        /// <summary>
        /// Each call adds a new row and does not look for an existing guid; CreatedAt is local
        /// time. Returns true on success, and failures are logged and rethrown.
        /// </summary>
        public async Task<bool> SetCheckoutGuid(string guid, int userId)
        {
            try
            {
                DesignerCheckout designerCheckout = new DesignerCheckout();
                designerCheckout.UserId = userId;
                designerCheckout.Guid = guid;
                designerCheckout.CreatedAt = DateTime.Now;
                await _flowsterContext.DesignerCheckout.AddAsync(designerCheckout);
                await _flowsterContext.SaveChangesAsync();
            }
            catch(Exception ex)
            {
                await _loggingService.LogException(nameof(SetCheckoutGuid) + "()", ex);
                throw ex;
            }
            
            return true;
        }

        public async Task<List<string>> GetCheckoutGuids(int userId)
        {
            try
            {
                // Filter and projection run in the query, so only the Guid values of that user's
                // rows come back; an empty list means no checkouts.
                return await _flowsterContext.DesignerCheckout.Where(x => x.UserId == userId)
                    .Select(y=> y.Guid).ToListAsync();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetCheckoutGuid()", ex);
                throw ex;
            }            
        }

        /// <summary>
        /// Removes only the first row with this guid; when none exists, SaveChangesAsync runs with
        /// no changes and true is still returned.
        /// </summary>
        public async Task<bool> DeleteCheckoutGuid(string guid)
        {
            try
            {
                var entity = await _flowsterContext.DesignerCheckout.FirstOrDefaultAsync(x => x.Guid == guid);
                if (entity != null)
                {
                    _flowsterContext.DesignerCheckout.Remove(entity);
                }
                await _flowsterContext.SaveChangesAsync();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(DeleteCheckoutGuid) + "()", ex);
                throw ex;
            }

            return true;
        }
        
        /// <summary>
        /// Logs and rethrows around ConvertWorkflowObjectToXaml; unlike
        /// SaveAndSubmitTemporaryWorkflow, it neither encrypts nor stores the result.
        /// </summary>
        public async Task<string> GetXamlSourceFromJSON(string workflowModelStringified)
        {
            try
            {
                return await _workflowDesignerCompatibilityService.ConvertWorkflowObjectToXaml(workflowModelStringified);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetXamlSourceFromJSON) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Saves the converted XAML and the JSON on the timestamp row, then inserts a submitted
        /// PendingWorkflows row. The returned value is that row's Id, which Entity Framework fills
        /// in after the second SaveChangesAsync.
        /// </summary>
        public async Task<int> SaveAndSubmitTemporaryWorkflow(string workflowModelStringified, int timestampId, string runtimeGroupName, int userId)
        {
            try
            {
                // A WfTimestamp with this id must exist, since its fields are set below; otherwise
                // the exception is logged and rethrown.
                var ts = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(x => x.Id == timestampId);
                string xamlSource = await _workflowDesignerCompatibilityService.ConvertWorkflowObjectToXaml(workflowModelStringified);

                XmlDocument doc2 = new XmlDocument();
                doc2.XmlResolver = null;
                doc2.PreserveWhitespace = true;
                doc2.LoadXml(xamlSource);

                // XAML holding an Activity element is encrypted in place with the Globals.msb key
                // before storage, the counterpart of the decryption in GetWorkflowByTimestampId.
                if (doc2.GetElementsByTagName("Activity")[0] != null && doc2.GetElementsByTagName("Activity")[0].Name == "Activity")
                {
                    // If the XML is not encrypted yet, encrypt it
                    Encrypt.RijndaelSymetricKeyEncrypt(doc2, Globals.GetString(Globals.msb));
                }
                ts.TemporarySourceXAML = XElement.Load(new XmlNodeReader(doc2)).ConvertFromXMLToString();
                // The JSON model is stored separately, AES-encrypted with the Globals.lsb key
                // rather than the msb key used for the XAML.
                ts.SourceJSON = Encrypt.WithAES(workflowModelStringified, Globals.GetString(Globals.lsb));
                // This first save commits the temporary sources before the run is queued, so they
                // stay stored even if a later step throws.
                await _flowsterContext.SaveChangesAsync();



                WorkflowStartParametersDto wfStart = new WorkflowStartParametersDto();
                wfStart.IdGroupChild = userId;
                wfStart.Timestamp = DateTime.Now;
                wfStart.Type = "action";
                wfStart.RunningFromDesigner = true;
                wfStart.Comments = "Ran from web designer";
                wfStart.TimestampId = timestampId;
                wfStart.RuntimeType = RuntimeTypeEnum.Default;
                // Runtime group names match case-insensitively; an unknown name gives -1 rather
                // than an error, and that value also becomes the pending row's RuntimeGroupId.
                var rt = await _flowsterContext.RuntimeGroup.FirstOrDefaultAsync(x => x.GroupName.ToLower() == runtimeGroupName.ToLower());
                if (rt != null)
                {
                    wfStart.IdRuntimeGroup = rt.Id;
                }
                else
                {
                    wfStart.IdRuntimeGroup = -1;
                }
                wfStart.IdExecutionAgent = -1;

                // The whole DTO, including its local-time Timestamp, is serialized to bytes for
                // the pending row, whose SubmittedAt is set in UTC instead.
                byte[] serializedWorkflowStartParameters = Serialization.SerializeObject<WorkflowStartParametersDto>(wfStart, false);

                PendingWorkflows pendingWorflow = new PendingWorkflows();
                pendingWorflow.RuntimeGroupId = wfStart.IdRuntimeGroup;
                pendingWorflow.RuntimeBindingId = wfStart.IdExecutionAgent;
                pendingWorflow.Status = "submitted";
                pendingWorflow.SubmittedAt = DateTime.UtcNow;
                pendingWorflow.WfId = wfStart.TimestampId;
                pendingWorflow.WorkflwoStartParameters = serializedWorkflowStartParameters;
                pendingWorflow.FromDesigner = wfStart.RunningFromDesigner;
                _flowsterContext.PendingWorkflows.Add(pendingWorflow);
                await _flowsterContext.SaveChangesAsync();
                return pendingWorflow.Id;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("SaveAndRunTemporaryWorkflow()", ex);
                throw ex;
            }
        }

        public async Task<List<DesignerGlobalVariableVM>> GetGlobalVariables()
        {
            return new List<DesignerGlobalVariableVM>();
        }

        public async Task<List<DesignerSnippetVM>> GetSnippets()
        {
            return new List<DesignerSnippetVM>();
        }

        public async Task<List<DesignerParameterGroupVM>> GetParameterGroups()
        {
            return new List<DesignerParameterGroupVM>();
        }

        /// <summary>
        /// Loads every Role row and projects Id and Name in memory; the list is empty when no roles
        /// exist.
        /// </summary>
        public async Task<List<DesignerApprovalRoleVM>> GetApprovalRoles()
        {
            var response = new List<DesignerApprovalRoleVM>();
            try
            {
                var roles = await _flowsterContext.Role.ToListAsync();
                response = roles.Select(o => new DesignerApprovalRoleVM()
                {
                    Id = o.Id,
                    Name = o.Name
                }).ToList();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetApprovalRoles) + "()", ex);
                throw ex;
            }
            return response;
        }
    }
}
