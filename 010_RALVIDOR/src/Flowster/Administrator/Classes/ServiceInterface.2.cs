using RALVIDOR.Flowster.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Common.Communication;
using Microsoft.Exchange.WebServices.Data;
using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Discovery;
using System.Windows;
using System.Xml.Linq;
using System.Xml.XPath;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    internal partial class ServiceInterface
    {
        /// <summary>
        /// Shared across every cache-refresh worker in this class: it is set just before
        /// CreateCacheForUsers and cleared after it, so a refresh requested while one is running is
        /// skipped rather than queued. If CreateCacheForUsers throws, the clearing line is not
        /// reached and the flag stays true, so later refresh requests are skipped too.
        /// </summary>
        internal static bool cacherequestpending = false;
        /// <summary>
        /// Checks in the timestamp for the logged-in user and returns the id the service hands
        /// back, or -1 after logging any exception. The history entry is filed under the returned
        /// id, not under timestamp.ID_Timestamp.
        /// </summary>
        internal static int CheckinWorkflow(WorkflowTimestamp timestamp, bool isClonedWf)
        {
            using (var serviceClient = openConnection())
                try
                {
                    var result = serviceClient.CheckinWorkflow(timestamp, GlobalData.Instance.loggedinDomain + "\\" + GlobalData.Instance.loggedinUser, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal, isClonedWf);
                    // This runs inside the same try as the check-in. If writing the history entry
                    // throws, the method returns -1 even though the service has already accepted
                    // the check-in.
                    AddWFHistoryLog(timestamp.Parent.Parent.ID_WorkflowDisplayName, result, GlobalData.Instance.loggedinDomain + "\\" + GlobalData.Instance.loggedinUser, "Checked in timestamp '" + timestamp.Timestamp.ToString() + "'.");
                    return result;
                }
                catch (Exception e)
                {
                    Logging.LogException(e, "ServiceInterface.CheckinWorkflow()");
                }
            return -1;
        }

        /// <summary>
        /// There is no try/catch here, so a service or connection failure reaches the caller.
        /// </summary>
        internal static int GetDisplayNameCount()
        {
            using (var serviceClient = openConnection())
            {
                return serviceClient.GetDisplayNameCount(GlobalData.Instance.tenantId);
            }
        }

        /// <summary>
        /// Returns the role's Name, or null both when the service returns no role and when any
        /// exception occurs. Failures are swallowed without logging, so callers cannot tell the two
        /// cases apart.
        /// </summary>
        internal static string GetRoleNameById(int roleId)
        {
            try
            {
                using (var serviceClient = openConnection())
                {
                    var role = serviceClient.GetRoleById(roleId, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                    if (role != null)
                        return role.Name;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Asks the service to open an SSH connection and returns its result, or false after
        /// logging an exception. This class keeps no SSH state: connect, evaluate and disconnect
        /// each open their own service client and pass only the tenant id.
        /// </summary>
        public static bool SSHConnect(string machine, string user, string password, bool enableKeyboardInteractive = false)
        {
            try
            {
                using (var serviceClient = openConnection())
                {
                    return serviceClient.SSHConnect(machine, user, password, enableKeyboardInteractive, GlobalData.Instance.tenantId);
                }
            }
            catch (Exception e)
            {
                Logging.LogException(e, "ServiceInterface.SSHConnect(string machine, string user, string password)");
            }
            return false;
        }

        internal static int CreateOrGetUser(string fullUsername)
        {
            try
            {
                using (var serviceClient = openConnection())
                {
                    // Names without a backslash skip the whole block and fall through to -1.
                    if (fullUsername.Contains("\\"))
                    {
                        string[] splitString = fullUsername.Split('\\');

                        GroupChild user = new GroupChild();
                        // For "DOM\jdoe", Last() gives the identifier "jdoe" and First() gives the
                        // domain "DOM". With extra backslashes, as in "A\B\C", the middle part is
                        // ignored and the result is domain "A" and identifier "C".
                        user.Identifier = splitString.Last();
                        user.ChildType = GroupChildType.User;
                        user.DisplayName = serviceClient.GetAdditionalAccountInfo("displayName", splitString.Last(), splitString.First(), GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal); ;
                        user.Domain = splitString.First();

                        return serviceClient.CreateUser(user, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                    }
                }
            }
            catch (Exception e)
            {
                Logging.LogException(e, "ServiceInterface.CreateOrGetUser");
            }
            return -1;
        }

        /// <summary>
        /// Returns one directory property of an account, or null after logging an exception.
        /// </summary>
        public static string GetAdditionalAccountInformation(string propertyName, string sAmAccount, string domain, int tenantId, string token)
        {
            try
            {
                using (var serviceClient = openConnection())
                {
                    // The service call takes its tenant and token from GlobalData, not from the
                    // tenantId and token parameters of this method.
                    return serviceClient.GetAdditionalAccountInfo(propertyName, sAmAccount, domain, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
            }
            catch (Exception e)
            {
                Logging.LogException(e, "ServiceInterface.GetAdditionalAccountInformation()");
            }
            return null;
        }

        /// <summary>
        /// Certificate-based variant of SSHConnect: it sends the port, passphrase and certificate
        /// text along with the tenant and token, and returns false after logging any exception.
        /// </summary>
        public static bool SSHConnectWithCertificate(string machine, string user, int port, string passPhrase, string certificateContent)
        {
            try
            {
                using (var serviceClient = openConnection())
                {
                    return serviceClient.SSHConnectWithCertificate(machine, user, port, passPhrase, certificateContent, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
            }
            catch (Exception e)
            {
                Logging.LogException(e, "ServiceInterface.SSHConnectWithCertificate(string machine, string user, string password)");
            }
            return false;
        }

        /// <summary>
        /// Runs a script over the service-side SSH session and returns its output as a string, or
        /// an empty string after logging an exception. An empty result can therefore mean either
        /// empty output or a failure.
        /// </summary>
        public static string EvaluateSSHScript(string script)
        {
            try
            {
                using (var serviceClient = openConnection())
                {
                    return serviceClient.EvaluateSSHScript(script, GlobalData.Instance.tenantId);
                }
            }
            catch (Exception e)
            {
                Logging.LogException(e, "ServiceInterface.EvaluateSSHScript(string script)");
            }
            return "";
        }
        /// <summary>
        /// Exceptions are logged and swallowed, so the caller gets no signal that disconnecting
        /// failed.
        /// </summary>
        public static void SSHDisconnect()
        {
            try
            {
                using (var serviceClient = openConnection())
                {
                    serviceClient.SSHDisconnect(GlobalData.Instance.tenantId);
                }
            }
            catch (Exception e)
            {
                Logging.LogException(e, "ServiceInterface.SSHDisconnect()");
            }
        }

        internal static int GetGroupChildIdForUser(string userWithDomain)
        {
            string[] splitString = userWithDomain.Split('\\');
            using (var serviceClient = openConnection())
            {
                return serviceClient.GetGroupChildIDForUser(splitString[1], splitString[0], GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Marks a timestamp as checked out by the logged-in user on this machine and returns the
        /// checkout id, or -1 when the user cannot be resolved. Exceptions are not caught.
        /// </summary>
        internal static int AddCheckoutFlag(int timestampID)
        {
            using (var serviceClient = openConnection())
            {
                // The user id is looked up first because AddCheckout needs a group-child id, not
                // the account name.
                int userId = serviceClient.GetGroupChildIDForUser(GlobalData.Instance.loggedinUser, GlobalData.Instance.loggedinDomain, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                int checkoutId = -1;
                // A -1 user id means the service did not find the account, so no checkout is
                // attempted and -1 is returned.
                if (userId != -1)
                    checkoutId = serviceClient.AddCheckout(timestampID, userId, System.Environment.MachineName, GlobalData.Instance.tokenVal, GlobalData.Instance.tenantId);

                return checkoutId;
            }
        }

        /// <summary>
        /// Removes the checkout with the given id and returns the service's result, or false after
        /// logging an exception.
        /// </summary>
        internal static bool RemoveCheckoutFlag(int checkoutID)
        {
            using (var serviceClient = openConnection())
                try
                {
                    return serviceClient.RemoveCheckout(checkoutID, GlobalData.Instance.tokenVal, GlobalData.Instance.tenantId);
                }
                catch (Exception e)
                {
                    Logging.LogException(e, "ServiceInterface.RemoveCheckoutFlag()");
                }
            return false;
        }

        /// <summary>
        /// Does not call the service itself. It launches the Designer for the timestamp in
        /// read-only or editable checkout mode and records the action in the history. Exceptions
        /// from either step are logged and swallowed.
        /// </summary>
        public static int CheckoutWorkflowTimestamp(WorkflowTimestamp existingWorkflow, bool ReadOnly)
        {
            try
            {
                // The two branches differ only in the command-line mode passed to the Designer and
                // in the wording of the history entry.
                if (ReadOnly)
                {
                    DesignerCommunication.Instance().StartDesigner(existingWorkflow.ID_Timestamp, CommandLineArguments.CheckoutReadOnly, false, existingWorkflow.IsSnippet);
                    AddWFHistoryLog(existingWorkflow.Parent.Parent.ID_WorkflowDisplayName, existingWorkflow.ID_Timestamp, GlobalData.Instance.loggedinDomain + "\\" + GlobalData.Instance.loggedinUser, "Checked out read only timestamp '" + existingWorkflow.Timestamp.ToString() + "'.");
                }
                else
                {
                    DesignerCommunication.Instance().StartDesigner(existingWorkflow.ID_Timestamp, CommandLineArguments.CheckOut, false, existingWorkflow.IsSnippet);
                    AddWFHistoryLog(existingWorkflow.Parent.Parent.ID_WorkflowDisplayName, existingWorkflow.ID_Timestamp, GlobalData.Instance.loggedinDomain + "\\" + GlobalData.Instance.loggedinUser, "Checked out timestamp '" + existingWorkflow.Timestamp.ToString() + "'.");
                }
            }
            catch (Exception e)
            {
                Logging.LogException(e, "ServiceInterface.CheckoutWorkflowTimestamp()");
            }
            // Every path reaches this line, so callers always receive -1 and never a checkout id.
            return -1;
        }

        /// <summary>
        /// Creates a workflow version and returns the new id, or -1 after logging an exception. A
        /// failure while writing the history entry also yields -1, even after the version has been
        /// created.
        /// </summary>
        public static int CreateVersion(WorkflowVersion newVersion)
        {
            using (var serviceClient = openConnection())
                try
                {
                    var result = serviceClient.CreateWorkflowVersion(newVersion, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                    // Version-level entries pass null as the timestamp id because they belong to
                    // the workflow display name, not to a timestamp.
                    AddWFHistoryLog(newVersion.Parent.ID_WorkflowDisplayName, null, GlobalData.Instance.loggedinDomain + "\\" + GlobalData.Instance.loggedinUser, "Created workflow version named '" + newVersion.VersionName + "'.");
                    return result;
                }
                catch (Exception e)
                {
                    Logging.LogException(e, "ServiceInterface.CreateVersion()");
                }
            return -1;
        }

        /// <summary>
        /// Creates a category under the given tenant with no permission mapping, unlike
        /// CreateCategory.
        /// </summary>
        public static int CreateSimpleCategory(WorkflowCategory workflowCategory, int tenantId)
        {
            using (var serviceClient = openConnection())
            {
                return serviceClient.CreateWorkflowCategory(workflowCategory, tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Creates the category and, for users who are not super admins, links it to their
        /// permission. The new category id is returned in every case, including when no permission
        /// could be mapped.
        /// </summary>
        public static int CreateCategory(WorkflowCategory workflowCategory, int permissionId, bool isSuperAdmin)
        {
            using (var serviceClient = openConnection())
            {
                // creating category first
                var newCategId = serviceClient.CreateWorkflowCategory(workflowCategory, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                // With permissionId == -1, the category still exists but is not mapped; the user
                // only sees an info message box.
                if (!isSuperAdmin)
                {
                    // skip this step if the current user is superadmin
                    // some users need to be granted explicit permission for the categories (i.e. users having custom permissions assigned)
                    if (permissionId == -1)
                    {
                        Xceed.Wpf.Toolkit.MessageBox.Show(LMC.Word["MG2", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }

                    else
                        AddPermissionCatMapping(permissionId, newCategId);   // mapping the category to the user permissions
                }
                return newCategId;
            }
        }

        /// <summary>
        /// Returns whatever the service gives for the id, which can be null;
        /// DeleteWorkflowTimestamp checks for that. Exceptions are not caught.
        /// </summary>
        public static AdministrationService.WorkflowTimestamp GetWorkflowTimestamp(int id_workflow)
        {
            using (var serviceClient = openConnection())
            {
                var WorkflowTimestamp = serviceClient.GetWorkflowTimestamp(id_workflow, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                return WorkflowTimestamp;
            }
        }

        // API
        public static string GetAPIEndpoint()
        {
            // Takes no tenant or token and returns the service's API endpoint string unchanged.
            using (var serviceClient = openConnection())
            {
                var ep = serviceClient.GetAPIEndpoint();
                return ep;
            }
        }

        /// <summary>
        /// Switches SSL for the REST API on the single service reached by openConnection. The
        /// discovery variant below applies the same change to every service instance it finds.
        /// </summary>
        public static bool EnableSSLRestAPI(string thumbprint, bool enable)
        {
            using (var serviceClient = openConnection())
            {
                var ep = serviceClient.EnableSSLRestAPI(thumbprint, enable, GlobalData.Instance.tokenVal, GlobalData.Instance.tenantId);
                return ep;
            }
        }

        /// <summary>
        /// Applies the REST API SSL setting to every administration service found on the network
        /// and returns true whatever the individual outcomes are.
        /// </summary>
        public static bool EnableSSLRestAPIDiscovery(string thumbprint, bool enable)
        {
            // discover any running Admin services
            var discoverClient = new DiscoveryClient(new UdpDiscoveryEndpoint());
            // Limits the UDP discovery probe to services that implement IAdministration.
            var service = new FindCriteria(typeof(IAdministration));
            // The scope is built as "urn:guid:" plus the PlatformGuid setting, so only services
            // advertising that same platform scope answer.
            service.Scopes.Add(new Uri("urn:guid:" + new ConfigManagerValueSetting()["PlatformGuid"]));
            // The probe stops collecting after 100 endpoints; any further instances are not
            // updated.
            service.MaxResults = 100;
            Collection<EndpointDiscoveryMetadata> result = discoverClient.Find(service).Endpoints;
            // Find blocks until the search completes. The discovery client is closed before the
            // loop because each endpoint gets its own AdministrationClient.
            discoverClient.Close();

            // Each endpoint is tried in its own try/catch, so one unreachable instance is logged
            // and the loop moves on to the next.
            foreach (var endpoint in result.Select(a => a.Address))
            {
                try
                {
                    // The client is built from the named endpoint configuration
                    // "WSHttpBinding_IAdministration", with the address replaced by the discovered
                    // one.
                    AdministrationClient serviceClient = new AdministrationClient("WSHttpBinding_IAdministration", endpoint);
                    serviceClient.Open();

                    serviceClient.EnableSSLRestAPI(thumbprint, enable, GlobalData.Instance.tokenVal, GlobalData.Instance.tenantId);
                    serviceClient.Close();
                }
                catch (Exception e)
                {
                    Logging.LogException(e, "ServiceInterface.EnableSSLRestAPI()");
                }
            }
            // The result is true even when every endpoint failed; failures are visible only in the
            // log.
            return true;
        }

        /// <summary>
        /// Passes the web service list, certificate and store name to the service together with the
        /// tenant id, and returns its result.
        /// </summary>
        public static bool EnableSSLWebService(List<WebserviceInstance> webservices, X509Certificate2 certificate, System.Security.Cryptography.X509Certificates.StoreName storeName)
        {
            using (var serviceClient = openConnection())
            {
                return serviceClient.EnableSSLWebService(webservices, GlobalData.Instance.tenantId, certificate, storeName);
            }
        }

        /// <summary>
        /// Mirror of EnableSSLWebService, taking the same arguments.
        /// </summary>
        public static bool DisableSSLWebService(List<WebserviceInstance> webservices, X509Certificate2 certificate, System.Security.Cryptography.X509Certificates.StoreName storeName)
        {
            using (var serviceClient = openConnection())
            {
                return serviceClient.DisableSSLWebService(webservices, GlobalData.Instance.tenantId, certificate, storeName);
            }
        }

        /// <summary>
        /// Sets or clears the default flag on a timestamp, then starts a background cache rebuild.
        /// The service result is returned without waiting for that rebuild.
        /// </summary>
        public static bool ChangeDefaultWorkflowTimestamp(WorkflowTimestamp timestamp, bool isDefault)
        {
            using (var serviceClient = openConnection())
            {
                var result = serviceClient.ChangeDefaultWorkflowTimestamp(timestamp, isDefault, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);

                // The same pattern appears in EditWorkflowTimestamp, EditWorkflowCategory and
                // DeleteWorkflowCategory: the worker runs on another thread, and the method
                // returns straight after RunWorkerAsync.
                using (var worker = new System.ComponentModel.BackgroundWorker())
                {
                    worker.DoWork += (a, b) =>
                    {
                        // When a rebuild is already marked as pending, this request is dropped,
                        // not deferred.
                        if (!cacherequestpending)
                            using (var binding = openConnection())
                            {
                                // The flag is set only after the new connection has been opened,
                                // so an openConnection failure leaves it false.
                                cacherequestpending = true;
                                binding.CreateCacheForUsers(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                                cacherequestpending = false;
                            }
                    };
                    // The worker uses its own connection, binding, because serviceClient is
                    // disposed when this method returns.
                    worker.RunWorkerAsync();

                }

                return result;
            }
        }

        /// <summary>
        /// Changes the autostart flag and returns the service's result. Unlike the default-flag
        /// change, this writes no history entry and starts no cache rebuild.
        /// </summary>
        public static bool ChangeAutostartWorkflowTimestamp(WorkflowTimestamp timestamp, bool isAutostart)
        {
            using (var serviceClient = openConnection())
            {
                var result = serviceClient.ChangeAutostartWorkflowTimestamp(timestamp, isAutostart, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);

                return result;
            }
        }
        
        /// <summary>
        /// Sends the category's new order index and parent id. Nothing is returned, and exceptions
        /// reach the caller.
        /// </summary>
        public static void SetCategoryIndex(int categoryID, int orderIndex, int parentID)
        {
            using (var serviceClient = openConnection())
            {
                serviceClient.SetCategoryIndex(categoryID, orderIndex, parentID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Updates the timestamp on the service, records the edit in the history, then starts a
        /// cache rebuild. The history entry is written whatever the update returned.
        /// </summary>
        public static bool EditWorkflowTimestamp(WorkflowTimestamp workflowReceived)
        {
            using (var serviceClient = openConnection())
            {
                var result = serviceClient.UpdateWorkflowTimestamp(workflowReceived, GlobalData.Instance.loggedinDomain + "\\" + GlobalData.Instance.loggedinUser, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                // Parent.Parent leads from the timestamp through its version to the workflow
                // display name id used for the history.
                AddWFHistoryLog(workflowReceived.Parent.Parent.ID_WorkflowDisplayName, workflowReceived.ID_Timestamp, GlobalData.Instance.loggedinDomain + "\\" + GlobalData.Instance.loggedinUser, "Edited Workflow timestamp '" + workflowReceived.Timestamp.ToString() + "' details.");
                using (var worker = new System.ComponentModel.BackgroundWorker())
                {
                    worker.DoWork += (a, b) =>
                    {
                        if (!cacherequestpending)
                            using (var binding = openConnection())
                            {
                                cacherequestpending = true;
                                binding.CreateCacheForUsers(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                                cacherequestpending = false;
                            }
                    };
                    worker.RunWorkerAsync();

                }
                return result;
            }
        }

        /// <summary>
        /// Saves the version and logs its new name under the parent workflow, with no timestamp id.
        /// </summary>
        public static bool EditWorkflowVersion(WorkflowVersion version)
        {
            using (var serviceClient = openConnection())
            {
                var result = serviceClient.EditWorkflowVersion(version, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                AddWFHistoryLog(version.Parent.ID_WorkflowDisplayName, null, GlobalData.Instance.loggedinDomain + "\\" + GlobalData.Instance.loggedinUser, "Edited workflow version's name to '" + version.VersionName + "'.");
                return result;
            }
        }

        /// <summary>
        /// Saves the new display name and logs it under that workflow's own id.
        /// </summary>
        public static bool EditWorkflowDisplayName(WorkflowDisplayName name)
        {
            using (var serviceClient = openConnection())
            {
                var result = serviceClient.EditWorkflowDisplayName(name, GlobalData.Instance.loggedinDomain + "\\" + GlobalData.Instance.loggedinUser, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                AddWFHistoryLog(name.ID_WorkflowDisplayName, null, GlobalData.Instance.loggedinDomain + "\\" + GlobalData.Instance.loggedinUser, "Edited Workflow name to '" + name.DisplayName + "'.");
                return result;
            }
        }

        /// <summary>
        /// Saves the category and then starts a background cache rebuild. No history entry is
        /// written for category edits.
        /// </summary>
        public static bool EditWorkflowCategory(WorkflowCategory category)
        {
            using (var serviceClient = openConnection())
            {
                var result = serviceClient.EditWorkflowCategory(category, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                using (var worker = new System.ComponentModel.BackgroundWorker())
                {
                    worker.DoWork += (a, b) =>
                    {
                        if (!cacherequestpending)
                            using (var binding = openConnection())
                            {
                                cacherequestpending = true;
                                binding.CreateCacheForUsers(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                                cacherequestpending = false;
                            }
                    };
                    worker.RunWorkerAsync();

                }
                return result;
            }
        }

        /// <summary>
        /// Deletes a timestamp and returns the service's result. Two connections are open during
        /// this method, because GetWorkflowTimestamp opens its own.
        /// </summary>
        public static bool DeleteWorkflowTimestamp(int id_workflowTimestamp)
        {
            using (var serviceClient = openConnection())
            {
                // The timestamp is read before deletion so that the history entry can include its
                // Timestamp value and parent workflow id.
                WorkflowTimestamp ts = GetWorkflowTimestamp(id_workflowTimestamp);
                // A null lookup skips the history entry, but the delete is still sent.
                if (ts != null)
                {
                    AddWFHistoryLog(ts.Parent.Parent.ID_WorkflowDisplayName, ts.ID_Timestamp, GlobalData.Instance.loggedinDomain + "\\" + GlobalData.Instance.loggedinUser, "Deleted timestamp '" + ts.Timestamp.ToString() + "'.");
                }

                return serviceClient.DeleteWorkflowTimestamp(id_workflowTimestamp, GlobalData.Instance.loggedinDomain + "\\" + GlobalData.Instance.loggedinUser, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);

            }
        }

        /// <summary>
        /// Logs and then deletes a version by its ID_WorkflowVersion.
        /// </summary>
        public static bool DeleteWorkflowVersion(WorkflowVersion workflowversion)
        {
            using (var serviceClient = openConnection())
            {
                // The entry is written before the delete call, so it remains in the history even
                // if the delete returns false or throws.
                AddWFHistoryLog(workflowversion.Parent.ID_WorkflowDisplayName, null, GlobalData.Instance.loggedinDomain + "\\" + GlobalData.Instance.loggedinUser, "Deleted workflow version named '" + workflowversion.VersionName + "'.");
                return serviceClient.DeleteWorkflowVersion(workflowversion.ID_WorkflowVersion, GlobalData.Instance.loggedinDomain + "\\" + GlobalData.Instance.loggedinUser, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Logs and then deletes a workflow display name, and returns the service's result.
        /// </summary>
        public static bool DeleteWorkflowDisplayName(int id_workflowDisplayName)
        {
            using (var serviceClient = openConnection())
            {
                WorkflowDisplayName wdn = GetWorkflowDisplayName(id_workflowDisplayName);
                // If GetWorkflowDisplayName returns null, reading DisplayName throws here, and the
                // delete is never sent.
                AddWFHistoryLog(id_workflowDisplayName, null, GlobalData.Instance.loggedinDomain + "\\" + GlobalData.Instance.loggedinUser, "Deleted  workflow '" + wdn.DisplayName + "'.");
                return serviceClient.DeleteWorkflowDisplayName(id_workflowDisplayName, GlobalData.Instance.loggedinDomain + "\\" + GlobalData.Instance.loggedinUser, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Deletes the category, then starts a background cache rebuild. No history entry is
        /// written.
        /// </summary>
        public static bool DeleteWorkflowCategory(int id_workflowCategory)
        {
            using (var serviceClient = openConnection())
            {
                var res = serviceClient.DeleteWorkflowCategory(id_workflowCategory, GlobalData.Instance.loggedinDomain + "\\" + GlobalData.Instance.loggedinUser, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                using (var worker = new System.ComponentModel.BackgroundWorker())
                {
                    worker.DoWork += (a, b) =>
                    {
                        if (!cacherequestpending)
                            using (var binding = openConnection())
                            {
                                cacherequestpending = true;
                                binding.CreateCacheForUsers(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                                cacherequestpending = false;
                            }
                    };
                    worker.RunWorkerAsync();

                }
                return res;
            }
        }

        /// <summary>
        /// Passes both categories to the service in the order given and returns its result.
        /// Exceptions are not caught.
        /// </summary>
        internal static bool MergeCategories(WorkflowCategory categResult, WorkflowCategory cat)
        {
            using (var serviceClient = openConnection())
            {
                return serviceClient.MergeCategories(categResult, cat, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        /// <summary>
        /// Returns the service's name-to-id map of runtime groups without any filtering by user.
        /// </summary>
        public static Dictionary<string, int> GetRuntimeGroups()
        {
            using (var serviceClient = openConnection())
            {
                return serviceClient.GetRuntimeGroups(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Returns only those Windows runtime groups whose id also appears in the logged-in user's
        /// runtime groups. For example, {"A":1, "B":2} with user groups [2] gives {"B":2}.
        /// </summary>
        public static Dictionary<string, int> GetWindowsRuntimeGroups()
        {
            using (var serviceClient = openConnection())
            {
                Dictionary<string, int> result = new Dictionary<string, int>();
                var group = serviceClient.GetWindowsRuntimeGroups(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                // Only loggedinUser is passed here; the domain is not.
                var groupsPerUser = GetRuntimeGroupsForUser(GlobalData.Instance.loggedinUser);
                // Nested scan over both lists. If the user's list holds the same id twice, Add
                // throws ArgumentException because of the duplicate key.
                foreach (KeyValuePair<string, int> item in group)
                {
                    foreach (Runtime_Group_DTO permGroup in groupsPerUser)
                    {
                        if (item.Value == permGroup.ID)
                        {
                            result.Add(item.Key, item.Value);
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Linux counterpart of GetWindowsRuntimeGroups, with the same filtering and the same
        /// duplicate-id behaviour.
        /// </summary>
        public static Dictionary<string, int> GetLinuxRuntimeGroups()
        {
            using (var serviceClient = openConnection())
            {
                Dictionary<string, int> result = new Dictionary<string, int>();
                var group = serviceClient.GetLinuxRuntimeGroups(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                var groupsPerUser = GetRuntimeGroupsForUser(GlobalData.Instance.loggedinUser);
                foreach (KeyValuePair<string, int> item in group)
                {
                    foreach (Runtime_Group_DTO permGroup in groupsPerUser)
                    {
                        if (item.Value == permGroup.ID)
                        {
                            result.Add(item.Key, item.Value);
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// True for super admins. Otherwise true only when the user's filtered Windows group count
        /// equals the total count: with 3 groups and access to 2, the result is false. With no
        /// groups at all, 0 == 0 gives true.
        /// </summary>
        public static bool EGWindowsContainsAny()
        {
            if (UserIsSuperAdmin()) return true;
            using (var serviceClient = openConnection())
            {
                var runtimegroups = serviceClient.GetWindowsRuntimeGroups(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal).Count;
                // GetWindowsRuntimeGroups opens a second connection and fetches the same list
                // again before filtering it.
                if (GetWindowsRuntimeGroups().Count == runtimegroups)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Linux counterpart of EGWindowsContainsAny, using the same count comparison.
        /// </summary>
        public static bool EGLinuxContainsAny()
        {
            if (UserIsSuperAdmin()) return true;
            using (var serviceClient = openConnection())
            {
                var runtimegroups = serviceClient.GetLinuxRuntimeGroups(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal).Count;
                if (GetLinuxRuntimeGroups().Count == runtimegroups)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Returns the group name the service reports for the id. Exceptions are not caught.
        /// </summary>
        public static string GetRuntimeGroupNameForID(int groupID)
        {
            var serviceClient = openConnection();
            return serviceClient.GetRuntimeGropupNameForID(groupID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
        }

        /// <summary>
        /// Converts a workflow guid string into the service's numeric workflow id.
        /// </summary>
        public static int GetWfIDForGuid(string guid)
        {
            using (var serviceClient = openConnection())
            {
                return serviceClient.GetWFIDBasedOnGuid(guid, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        public static bool EnableDCWFs()
        {
            using (var serviceClient = openConnection())
            {
                return serviceClient.EnableDcenterLicensedWorkflows(GlobalData.Instance.loggedinDomain + "\\" + GlobalData.Instance.loggedinUser, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        public static bool DisableDCWFs()
        {
            using (var serviceClient = openConnection())
            {
                return serviceClient.DisableDcenterLicensedWorkflows(GlobalData.Instance.loggedinDomain + "\\" + GlobalData.Instance.loggedinUser, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Sets the order of one parameter. Only the tenant id is sent, with no token.
        /// </summary>
        public static bool SetParameterOrderIndex(int iID, int iOrder)
        {
            using (var serviceClient = openConnection())
            {
                var result = serviceClient.SetParameterOrderIndex(iID, iOrder, GlobalData.Instance.tenantId);
                return result;
            }
        }

        /// <summary>
        /// Sends the whole reordered map in one call instead of one SetParameterOrderIndex call per
        /// parameter.
        /// </summary>
        public static bool SetNewParameterOrderIndexes(Dictionary<int,int> reorderedWfParams)
        {
            using (var serviceClient = openConnection())
            {
                var result = serviceClient.SetNewParameterOrderIndexes(reorderedWfParams, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                return result;
            }
        }

        /// <summary>
        /// Asks the service to read the parameters from the workflow XML.
        /// </summary>
        public static List<WorkflowParameter_DTO> GetParametersSource(XElement workflow)
        {
            using (var serviceClient = openConnection())
            {
                try
                {
                    return serviceClient.GetWorkflowParameters(workflow, GlobalData.Instance.tenantId);
                }
                catch (Exception e)
                {
                    Logging.LogException(e, "ServiceInterface.GetParametersSource()");
                }
            }
            // Reached only after an exception, so callers cannot tell a failure from a workflow
            // that has no parameters.
            return new List<WorkflowParameter_DTO>();
        }

        /// <summary>
        /// Stores the timestamp's parameters and logs the action, whatever the service returned.
        /// </summary>
        public static bool InsertParameters(WorkflowTimestamp wf_timestamp)
        {
            using (var serviceClient = openConnection())
            {
                var result = serviceClient.InsertParamters(wf_timestamp, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                AddWFHistoryLog(wf_timestamp.Parent.Parent.ID_WorkflowDisplayName, wf_timestamp.ID_Timestamp, GlobalData.Instance.loggedinDomain + "\\" + GlobalData.Instance.loggedinUser, "Inserting parameters to timestamp '" + wf_timestamp.Timestamp.ToString() + "'.");
                return result;
            }
        }

        /// <summary>
        /// Reads stored parameters for the timestamp id. Exceptions are logged, and an empty list
        /// is returned.
        /// </summary>
        public static List<WorkflowParameter_DTO> GetParametersFromDB(int timestampID)
        {

            var serviceClient = openConnection();
            try
            {
                return serviceClient.GetWorkflowParametersFromDB(timestampID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
            catch (Exception e)
            {
                Logging.LogException(e, "ServiceInterface.GetParametersFromDB()");
            }
            // As in GetParametersSource, an empty list can mean either no stored parameters or a
            // failed call.
            return new List<WorkflowParameter_DTO>();
        }

        /// <summary>
        /// Identifies the caller by loggedinUser and loggedinDomain only, without a tenant id or
        /// token.
        /// </summary>
        public static List<Tenant_DTO> GetTenants()
        {
            var serviceClient = openConnection();
            return serviceClient.GetTenants(GlobalData.Instance.loggedinUser, GlobalData.Instance.loggedinDomain);
        }

        /// <summary>
        /// Calls the service with no arguments and returns its list as given.
        /// </summary>
        public static List<Agents_DTO> GetUnassignedAgents()
        {
            var serviceClient = openConnection();
            return serviceClient.GetUnassignedAgents();
        }
    }
}
