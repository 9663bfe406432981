/*
 * Declares the asynchronous operations the web layer uses to run data-source queries and scripts
 * (SSH, SQL, JavaScript, Python, PowerShell, Active Directory, WMI), run tasks, preview workflows,
 * resolve workflow users and read LDAP values. Many data-source members take an untyped object,
 * which callers fill with the matching Wf…Dto, and return a list of output strings. The JavaScript
 * and Python members return an int/string pair instead. Callers resolve global-variable
 * placeholders before calling, so implementations receive final values.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Models;

namespace RALVIDOR.Flowster.Web.Services.Interfaces
{
    public interface ITasksService
    {
        #region Warnings
        string GetGridWarnings(string json);
        #endregion
        #region not Mvc Actions HttpPost
        Task<List<string>> PagingChanged(object item, int pageFlw, int sizeFlw, bool paginate, string path);
        
        /// <summary>
        /// The admin SSH combo and grid endpoints call ExecuteSSHDTS and use only the first
        /// returned string, splitting it by their own separator.
        /// </summary>
        Task<List<string>> ExecuteSSHDTSInteractivitySecond(object item);
        Task<List<string>> ExecuteSSHDTSInteractivity(object item);
        Task<List<string>> ExecuteSSHDTSCommand(object item);
        Task<List<string>> ExecuteSSHDTSScript(object item);
        Task<List<string>> ExecuteSSHDTSManual(object item);
        Task<List<string>> ExecuteSSHDTS(object item);
        Task<List<string>> ExecuteSSHDTSMultiLine(object item, string modalId);

        /// <summary>
        /// The admin SQL grid joins every returned string with the grid separator, while the SQL
        /// preview returns the list unchanged.
        /// </summary>
        Task<List<string>> ExecuteSQLDTS(object item);
        Task<List<string>> ExecuteSQLDTSMultiLine(object item);

        /// <summary>
        /// Callers shown here read only the pair's Value string and ignore the int key.
        /// </summary>
        Task<KeyValuePair<int, string>> ExecuteJavaScript(object item);
        Task<KeyValuePair<int, string>> ExecuteJavaScriptMultiLine(object item);

        /// <summary>
        /// Used like ExecuteJavaScript: callers take Value and discard the key.
        /// </summary>
        Task<KeyValuePair<int, string>> ExecutePythonScript(object item);
        Task<KeyValuePair<int, string>> ExecutePythonScriptMultiLine(object item);

        /// <summary>
        /// The admin PowerShell grid passes the column names split by the separator plus the
        /// separator itself, then uses only the first returned string as grid text.
        /// </summary>
        Task<List<string>> ExecutePSDTSGrid(object item, List<string> headers, string separator);
        Task<List<string>> ExecutePSDTS(object item);
        Task<List<string>> ExecutePSDTSFileMultiLine(object item, string modalId);
        Task<List<string>> ExecutePSDTSScriptMultiLine(object item, string modalId);

        Task<List<string>> ExecuteADDTS(object item);

        Task<List<string>> ExecuteWMIDTSMultipleFields(object item);
        Task<List<string>> ExecuteWMIDTS(object item);
        string GetNoPopup();
        /// <summary>
        /// The admin WMI grid passes headers split with empty entries removed and rejoins all
        /// returned strings with its separator.
        /// </summary>
        Task<List<string>> ExecuteGridWMIDataSource(object item, IEnumerable<string> headers);
        #endregion
        #region Tasks
        Task<List<string>> ExecutePE(AddCommandLinePE item, List<IFormFile> files);
        Task<List<string>> ExecuteSQLDSSql(WfParameterSQLDataSourceDto item);
        Task<List<string>> ExecutePSDS(WfParameterPowershellDto item);
        string GetCurrentWorkflowVersion();
        Task<string> GetRandomEndpoint();
        Task<List<string>> ExecuteSQLSscripts(ExecutionParameter item, RALVIDORSetting setting);
        string GetPathOrCompanyPath();

        Task<ExecuteScriptsModal> ExecutePSSscriptsByVersions(ExecutionParameter item, RALVIDORSetting setting);

        Task<List<string>> ExecutePSSscripts(ExecutionParameter item, RALVIDORSetting setting);

        Task<List<string>> ExecutePSBestPractices(ExecuteScriptsModal item, RALVIDORSetting setting);

        Task<List<string>> ExecuteAddServerTask(Machine item, RALVIDORSetting setting);

        Task<List<ExpandoObject>> AddGlobalVariablesHeaders(List<GlobalVariableModel> payload);

        Task<Tuple<string, string>> GetRALVIDORPowershellVersion(RALVIDORSetting setting);

        #endregion

        #region Link Tasks with Documents
        MemoryStream CreateMemoryStream(List<string> results, string name);

        #endregion

        #region Workflows
        Task<WorkflowVM> PreviewWFVersion(WorkflowVM item);
        #endregion

        #region Workflow Options
        Task<List<string>> GetWorkflowUsers(string currentUser, string userGroup);
        List<string> HandleEmails(string emails, bool removeO365Users, bool removeNoEmails);
        Task<List<Tuple<string, string>>> GetWorkflowUsersObjects(string currentUser, string userGroup, bool removeO365Users,bool removeNoEmails);
        Task<List<Tuple<string, string>>> RemoveO365UsersObjectsAndNoEmailsAsync(List<Tuple<string, string>> users, bool removeO365Users, bool removeNoEmails);
        Task<List<string>> RemoveO365UsersAndNoEmailsAsync(List<string> users);
        #endregion

        #region LdapData

        /// <summary>
        /// The admin AD preview calls this with an empty attributeName and formats each pair as
        /// Item1-Item2.
        /// </summary>
        Task<List<Tuple<string, string>>> PreviewADValuesWithDisplay(string ldap, string filter, string attributeName, string displayValue, string sentValue);
        /// <summary>
        /// Called by the admin AD preview when no sent property is chosen; the view model carries
        /// attribute, filter and LDAP path.
        /// </summary>
        Task<List<string>> PreviewADValues(ADValuesVM adData);

        /// <summary>
        /// Overload without sentValue; it shares the name of the five-argument version, so argument
        /// count selects it.
        /// </summary>
        Task<List<Tuple<string, string>>> PreviewADValuesWithDisplay(string ldap, string filter, string attributeName, string displayValue);
        #endregion
    }
}
