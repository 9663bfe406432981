/*
 * Seeds a tenant database with the rows a REST API client needs: it builds a SQL Server connection
 * string from the tenant parameters and points an InstallerFlowsterTenantContext at it. Then, in a
 * fixed order, it writes the group child, its user and admin groups and mappings, the service
 * portal, its feature, setting and user rows, the instance, the instance folder and the folder
 * mapping. Each step first scans the existing table and adds a row only when no match is found,
 * and some steps update a matched row instead. Later steps read back Ids that earlier steps saved,
 * so the order matters. Each step has its own try/catch that logs and moves on, so one failed step
 * does not stop the steps after it.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.DAL;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RenviRio;
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace ELVONEX.DataAccess
{
    public partial class Operations
    {
        /// <summary>
        /// Returns nothing and reports failures only through DebugFlowster logging once the outer
        /// try is reached. An exception from deriving the account name or transforming the password
        /// propagates to the caller, because those steps run before the try. For example, a null
        /// restApiClientUser throws at that point.
        /// </summary>
        public static void DatabaseInsert_Tenant_InitialMigration_Core_RestApiClient_Instance(string tenantServer, string tenantInstance, string tenantDatabaseName, string tenantAuthentication, string tenantUser, string tenantPassword, string domainName, string restApiClientName, string restApiClientDescription, string restApiClientHash, string restApiClientEndpoint, string restApiToken, string restApiClientUser, string restApiPassword, string instanceName, string instanceDesciption, string instanceFolderName, string instanceFolderDescription, string localHostname, string localIp)
        {           
            // The reflected method data gives the "Namespace.Class.Method" prefix that every log
            // call below passes as its source.
            MethodBase mdn = MethodBase.GetCurrentMethod();
            var ap = $"{mdn.DeclaringType}.{mdn.Name}";
            
            // One context serves every step and is disposed at the end of the using block. Rows
            // saved by one step are therefore queryable by the next step over the same connection.
            using (var context = new InstallerFlowsterTenantContext())
            {

                // since we must construct this string without the dbname - we do it manually glhf - repl: https://learn.microsoft.com/en-us/dotnet/api/microsoft.data.sqlclient.sqlconnectionstringbuilder?view=netframework-4.8
                // connection string
                string dbconStr = string.Empty;
                // The comparison is exact and case-sensitive: only "windows" selects integrated
                // security. Any other value, "Windows" included, uses the SQL user and password
                // branch.
                if (tenantAuthentication == "windows")
                {
                    // An empty or "0" instance means no named instance, so Data Source is the
                    // server alone. Server "db01" with instance "SQL1" instead gives "db01\SQL1".
                    if (string.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
                    {
                        // MultipleActiveResultSets is needed because later steps run queries
                        // inside foreach loops that still hold an open reader over a DbSet.
                        dbconStr = $"Data Source={tenantServer};Initial Catalog={tenantDatabaseName};Integrated Security=true;MultipleActiveResultSets=true";
                    }
                    else
                    {
                        dbconStr = $"Data Source={tenantServer}\\{tenantInstance};Initial Catalog={tenantDatabaseName};Integrated Security=true;MultipleActiveResultSets=true";
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
                    {
                        dbconStr = $"Data Source={tenantServer};Initial Catalog={tenantDatabaseName};User Id={tenantUser};Password={tenantPassword};MultipleActiveResultSets=true";
                    }
                    else
                    {
                        dbconStr = $"Data Source={tenantServer}\\{tenantInstance};Initial Catalog={tenantDatabaseName};User Id={tenantUser};Password={tenantPassword};MultipleActiveResultSets=true";
                    }
                }
                // overwrite
                context.connectionString = dbconStr;

                // required user mng
                string restApiClientUserSAMAcc = restApiClientUser.Contains("\\") ? restApiClientUser.Split('\\')[1] : restApiClientUser.Split('@')[0];
                // The account name is the part after the backslash in "DOMAIN\name", or the part
                // before "@" otherwise. A plain "name" stays unchanged because Split('@')[0]
                // returns the whole string. The password passes through Encrypt.WithAES with a key
                // from ProtStrings, and only its string form is stored later, in
                // FlowsterInstance.Password.
                string restApiPasswordEncr = Encrypt.WithAES(restApiPassword, ProtStrings.GetString(ProtStrings.lsb)).ToString();

                RenviRio.DebugFlowster.WriteInfo(ap, "restApiClientUserSAMAcc: " + restApiClientUserSAMAcc);
                // The password is logged only as a mask.
                RenviRio.DebugFlowster.WriteInfo(ap, "restApiPasswordEncr: ***");

                // The outer catch is a last resort that logs both the exception and its inner
                // exception. Each step below also catches and logs its own failures.
                try
                {
                    // first dbo.GroupChild entries
                    try
                    {
                        RenviRio.DebugFlowster.WriteInfo(ap, "adding entry to dbo.Group_Child");

                        // The new child uses the trimmed account name as both Identifier and
                        // DisplayName, together with the given domain.
                        var groupChild = new GroupChild { Identifier = restApiClientUserSAMAcc, DisplayName = restApiClientUserSAMAcc, IdGroupChildType = 1, Domain = domainName };

                        bool groupChildExists = false;
                        // A row matches when its Identifier equals the account name ignoring case
                        // and either domain contains the other, also ignoring case. For example, a
                        // stored "corp" matches a given "corp.local". A row with a null Identifier
                        // or Domain throws here, and the catch then skips the insert.
                        foreach (GroupChild gC in context.GroupChild)
                        {
                            if (gC.Identifier.ToLower() == restApiClientUserSAMAcc.ToLower() && (gC.Domain.ToLower().Contains(groupChild.Domain.ToLower()) || groupChild.Domain.ToLower().Contains(gC.Domain.ToLower()))) // we do this insenstive comparison
                            {
                                groupChildExists = true;
                            }
                        }
                        if (!groupChildExists)
                        {
                            context.GroupChild.Add(groupChild);
                            // Saving right away gives the child its Id, which the group step looks
                            // up next.
                            context.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        RenviRio.DebugFlowster.WriteException(ex, ap, $"failed to insert dbo.Group_Child dbEntries to {tenantDatabaseName}");
                    }
                    RenviRio.DebugFlowster.WriteInfo(ap, "adding entry to dbo.Group");

                    // then count, then dbo.Group (because a Group requires dbo.Group_Child entries for now, we sware (we decided to let a Group have many GroupChildren and check this in PagePermission backend))           
                    try
                    {
                        // Both groups use fixed names with ParentId 0 and differ only in Name and
                        // Type.
                        Group tenantGroupUser = new Group() { Name = "FSRestApiSecGroupUser", ParentId = 0, Description = "Flowster studio RestApi security group", Type = "UserGroup" };
                        Group tenantGroupAdmin = new Group() { Name = "FSRestApiSecGroupAdmin", ParentId = 0, Description = "Flowster studio RestApi security group", Type = "AdminGroup" };
                        // This uses the same case-insensitive, domain-containment match as the
                        // check above. FirstOrDefault yields 0 when no child row exists, for
                        // example after the previous step failed, and the mappings below then get
                        // IdGroupChild 0.
                        int idTenantGroupChild = context.GroupChild.Where(x => x.Identifier.ToLower() == restApiClientUserSAMAcc.ToLower() && (x.Domain.ToLower().Contains(domainName.ToLower()) || domainName.ToLower().Contains(x.Domain.ToLower()))).Select(x => x.Id).FirstOrDefault();
                        // These are queries rather than lists, so each Contains call in the loop
                        // below is evaluated against the database.
                        var tenantGroupUserIds = context.Group.Where(x => x.Type.ToLower() == "usergroup").Select(x => x.Id);
                        var tenantGroupAdminIds = context.Group.Where(x => x.Type.ToLower() == "admingroup").Select(x => x.Id);
                        // check group child exists in group
                        bool userGroupExists = false;
                        bool adminGroupExists = false;
                        // userGroupExists becomes true when the child is already mapped to any
                        // group of Type "usergroup", whatever that group's name. Admin groups are
                        // checked the same way.
                        foreach (GroupChildMapping tenantGroupChildMapping in context.GroupChildMapping)
                        {
                            if (tenantGroupChildMapping.IdGroupChild == idTenantGroupChild && tenantGroupUserIds.Contains(tenantGroupChildMapping.IdGroup)) // dont add if group and gchild mapping exists
                            {
                                userGroupExists = true;
                            }

                            if (tenantGroupChildMapping.IdGroupChild == idTenantGroupChild && tenantGroupAdminIds.Contains(tenantGroupChildMapping.IdGroup)) // dont add if group and gchild mapping exists
                            {
                                adminGroupExists = true;
                            }
                        }

                        // check if group entries exists
                        bool tenantGroupUserIsMatch = false;
                        bool tenantGroupAdminIsMatch = false;
                        // Group names are compared ignoring case against the two fixed names.
                        foreach (Group tenantGroup in context.Group)
                        {
                            if (tenantGroup.Name.ToLower() == "FSRestApiSecGroupUser".ToLower())
                                tenantGroupUserIsMatch = true;
                            if (tenantGroup.Name.ToLower() == "FSRestApiSecGroupAdmin".ToLower())
                                tenantGroupAdminIsMatch = true;
                        }

                        // create user groups and mapping to group child
                        if (!tenantGroupUserIsMatch && !userGroupExists)
                        {
                            // A user group and mapping are created only when no group has that
                            // name and the child is not yet mapped to a user-type group. If the
                            // group already exists, no mapping is added even when the child is
                            // unmapped.
                            context.Group.Add(tenantGroupUser);
                            context.SaveChanges();

                            // The new group's Id is read back by name after the save. If several
                            // rows share the name, FirstOrDefault takes the first one.
                            GroupChildMapping tenantGroupChildMapping = new GroupChildMapping() { IdGroup = context.Group.Where(x => x.Name.ToLower() == "FSRestApiSecGroupUser".ToLower()).Select(x => x.Id).FirstOrDefault() };
                            tenantGroupChildMapping.IdGroupChild = idTenantGroupChild;
                            context.GroupChildMapping.Add(tenantGroupChildMapping);
                            context.SaveChanges();
                        }

                        // create admin groups and mapping to group child
                        if (!tenantGroupAdminIsMatch && !adminGroupExists)
                        {
                            // The admin group follows the same rule as the user group, using the
                            // admin name and "admingroup" mappings.
                            context.Group.Add(tenantGroupAdmin);
                            context.SaveChanges();

                            GroupChildMapping tenantGroupChildMapping = new GroupChildMapping() { IdGroup = context.Group.Where(x => x.Name.ToLower() == "FSRestApiSecGroupAdmin".ToLower()).Select(x => x.Id).FirstOrDefault() };
                            tenantGroupChildMapping.IdGroupChild = idTenantGroupChild;
                            context.GroupChildMapping.Add(tenantGroupChildMapping);
                            context.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        RenviRio.DebugFlowster.WriteException(ex, ap, $"failed to insert dbo.Group dbEntries to {tenantDatabaseName}");
                    }

                    // then dbo.Service_Portal
                    int idTenantServicePortal = -1;
                    // If this step throws, idTenantServicePortal keeps its value of -1, and the
                    // feature, setting and user steps then write -1 as the portal Id.
                    try
                    {
                        // " - FSRestApi" is appended unless the name or description already
                        // contains "restapi" in any case. This guarantees the new row will satisfy
                        // the "restapi" check used here and in the setting step. For example, name
                        // "Client" with description "Main" becomes "Main - FSRestApi".
                        if (!restApiClientName.ToLower().Contains("restapi") && !restApiClientDescription.ToLower().Contains("restapi"))
                            restApiClientDescription += " - FSRestApi";

                        // The new portal is hidden (IsShown false), and its image comes from the
                        // embedded logo resource.
                        ServicePortal tenantServicePortal = new ServicePortal() { Name = restApiClientName, Description = restApiClientDescription, Hash = restApiClientHash, Url= restApiClientEndpoint, IsShown = false, Image = Properties.Resources.logo_512x512 };
                        // check any "RestAPI" sub string for both name and desc
                        bool tenantServicePortalIsMatch = false;
                        ServicePortal matchedTenantServicePortal = new ServicePortal();
                        // The first row whose Name or Description contains "restapi", ignoring
                        // case, counts as the existing portal. Its hash and endpoint play no part
                        // in the match.
                        foreach (ServicePortal tenantServicePortalCHK in context.ServicePortal)
                        {
                            string checkHostname = ParseEndpointToHostnameOrIP(tenantServicePortalCHK.Url);
                            if (tenantServicePortalCHK.Name.ToLower().Contains("restapi") || tenantServicePortalCHK.Description.ToLower().Contains("restapi"))
                            {
                                tenantServicePortalIsMatch = true;
                                matchedTenantServicePortal = tenantServicePortalCHK;
                                break;
                            }
                        }
                        if (!tenantServicePortalIsMatch)
                        {
                            context.ServicePortal.Add(tenantServicePortal);
                            context.SaveChanges();
                            // SaveChanges fills in the Id of the added entity, and later steps use
                            // it as the portal Id.
                            idTenantServicePortal = tenantServicePortal.Id;
                        }
                        else
                        {
                            // update url if  matched from check
                            matchedTenantServicePortal.Url = tenantServicePortal.Url;
                            // On a match only Url changes, so the stored name, description, hash
                            // and image are kept.
                            context.SaveChanges();
                            idTenantServicePortal = matchedTenantServicePortal.Id;
                        }
                    }
                    catch (Exception ex)
                    {
                        RenviRio.DebugFlowster.WriteException(ex, ap, $"failed to insert dbo.Service_Portal dbEntries to {tenantDatabaseName}");
                        // The inner exception is logged as well, because a failed save usually
                        // wraps the underlying database error.
                        if (ex.InnerException != null)
                            RenviRio.DebugFlowster.WriteException(ex.InnerException, ap, $"inner -- failed to insert dbo.Service_Portal dbEntries to {tenantDatabaseName}");
                    }

                    // then dbo.Service_Portal_Feature
                    try
                    {
                        // Setting, Security and Configuration are set to true and Agent to false.
                        ServicePortalFeature tenantServicePortalFeature = new ServicePortalFeature { IdServicePortal = idTenantServicePortal, Setting = true, Security = true, Agent = false, Configuration = true };
                        bool tenantServicePortalFeatureIsMatch = false;
                        foreach (ServicePortalFeature tenantServicePortalFeatureCHK in context.ServicePortalFeature)
                        {
                            // A feature matches on portal Id alone, so an existing row's flags are
                            // never changed.
                            if (tenantServicePortalFeatureCHK.IdServicePortal == tenantServicePortalFeature.IdServicePortal)
                            {
                                tenantServicePortalFeatureIsMatch = true;
                            }
                        }
                        if (!tenantServicePortalFeatureIsMatch)
                        {
                            context.ServicePortalFeature.Add(tenantServicePortalFeature);
                            context.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        RenviRio.DebugFlowster.WriteException(ex, ap, $"failed to insert dbo.Service_Portal_Feature dbEntries to {tenantDatabaseName}");
                    }

                    // then dbo.Service_Portal_Setting
                    try
                    {
                        // Trailing slashes are trimmed before "/swagger" is added, so an endpoint
                        // ending in ".../api/" gives ".../api/swagger" without a double slash.
                        ServicePortalSetting tenantServicePortalSetting = new ServicePortalSetting() { IdServicePortal = idTenantServicePortal, Name = "RestApiDocumentation", Value = restApiClientEndpoint.TrimEnd('/') + "/swagger", Description= "RestAPI Documentation URL" };
                        bool tenantServicePortalSettingIsMatch = false;
                        ServicePortalSetting matchedTenantServicePortalSetting = new ServicePortalSetting();
                        foreach (ServicePortalSetting tenantServicePortalSettingCHK in context.ServicePortalSetting)
                        {
                            // For every setting row, this re-queries the Id of the first portal
                            // whose name or description contains "restapi", instead of using
                            // idTenantServicePortal. Setting names are compared ignoring case.
                            if (tenantServicePortalSettingCHK.IdServicePortal == context.ServicePortal.Where(x => x.Name.ToLower().Contains("restapi") || x.Description.ToLower().Contains("restapi")).Select(x => x.Id).FirstOrDefault() && tenantServicePortalSettingCHK.Name.ToLower() == tenantServicePortalSetting.Name.ToLower())
                            {
                                tenantServicePortalSettingIsMatch = true;
                                matchedTenantServicePortalSetting = tenantServicePortalSettingCHK;
                                break;
                            }
                        }
                        if (!tenantServicePortalSettingIsMatch)
                        {
                            context.ServicePortalSetting.Add(tenantServicePortalSetting);
                            context.SaveChanges();
                        }
                        else
                        {
                            // update setting
                            matchedTenantServicePortalSetting.Value = tenantServicePortalSetting.Value;
                            // On a match only Value is updated; Description and the portal Id stay
                            // as stored.
                            context.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        RenviRio.DebugFlowster.WriteException(ex, ap, $"failed to insert dbo.Service_Portal_Settings dbEntries to {tenantDatabaseName}");
                    }

                    // then dbo.Service_Portal_User>
                    try
                    {
                        ServicePortalUser tenantServicePortalUser = new ServicePortalUser();
                        tenantServicePortalUser.IdServicePortal = idTenantServicePortal;
                        // The child Id is looked up with the same account and domain match as the
                        // earlier steps and is 0 if no child exists. The token is stored as given.
                        tenantServicePortalUser.IdGroupChild = context.GroupChild.Where(x => x.Identifier.ToLower() == restApiClientUserSAMAcc.ToLower() && (x.Domain.ToLower().Contains(domainName.ToLower()) || domainName.ToLower().Contains(x.Domain.ToLower()))).Select(x => x.Id).FirstOrDefault();
                        tenantServicePortalUser.RestApitoken = restApiToken;
                        bool tenantServicePortalUserIsMatch = false;
                        foreach (ServicePortalUser tenantServicePortalUserCHK in context.ServicePortalUser)
                        {
                            // A row matches when both the portal Id and the child Id agree. In
                            // that case the stored token is left unchanged.
                            if (tenantServicePortalUserCHK.IdServicePortal == idTenantServicePortal && tenantServicePortalUserCHK.IdGroupChild == context.GroupChild.Where(x => x.Identifier.ToLower() == restApiClientUserSAMAcc.ToLower() && (x.Domain.ToLower().Contains(domainName.ToLower()) || domainName.ToLower().Contains(x.Domain.ToLower()))).Select(x => x.Id).FirstOrDefault())
                            {
                                tenantServicePortalUserIsMatch = true;
                            }
                        }
                        if (!tenantServicePortalUserIsMatch)
                        {
                            context.ServicePortalUser.Add(tenantServicePortalUser);
                            context.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        RenviRio.DebugFlowster.WriteException(ex, ap, $"failed to insert dbo.Service_Portal_User dbEntries to {tenantDatabaseName}");
                    }

                    // then dbo.Flowster_Instance
                    try
                    {
                        // Apiuser holds the full restApiClientUser as passed in, domain part
                        // included, not the trimmed account name. Guid holds the client hash.
                        FlowsterInstance newFlowsterInstanceEntry = new FlowsterInstance() { Name = instanceName, Description = instanceDesciption, Url = restApiClientEndpoint, Apiuser = restApiClientUser, Password = restApiPasswordEncr, Guid = restApiClientHash };
                        bool newFlowsterInstanceEntryIsMatch = false;
                        foreach(FlowsterInstance flowsterInstanceCHK in context.FlowsterInstance)
                        {
                            // The instance name is compared exactly, including case, here and in
                            // the lookup below. The folder-mapping step instead compares instance
                            // names ignoring case.
                            if (flowsterInstanceCHK.Name == instanceName)
                                newFlowsterInstanceEntryIsMatch = true;
                        }
                        if (!newFlowsterInstanceEntryIsMatch)
                        {
                            context.FlowsterInstance.Add(newFlowsterInstanceEntry);
                            context.SaveChanges();
                        }
                        else
                        {
                            FlowsterInstance flowsterInstanceCHK = context.FlowsterInstance.Where(x => x.Name == newFlowsterInstanceEntry.Name).FirstOrDefault();
                            // Only Url is refreshed on a match; the stored user, password and Guid
                            // are kept.
                            flowsterInstanceCHK.Url = newFlowsterInstanceEntry.Url; // update url if match
                            context.SaveChanges();
                        }
                        
                    }
                    catch (Exception ex)
                    {
                        RenviRio.DebugFlowster.WriteException(ex, ap, $"failed to insert dbo.FlowsterInstance dbEntries to {tenantDatabaseName}");
                    }

                    // then dbo.Instance_Folder
                    try
                    {
                        // The new folder gets ParentId -1.
                        InstanceFolder newInstanceFolderEntry = new InstanceFolder() { Folder = instanceFolderName, Description = instanceFolderDescription, ParentId = -1 };
                        bool newFlowsterInstanceFolderEntryIsMatch = false;
                        foreach (InstanceFolder instanceFolderCHK in context.InstanceFolder)
                        {
                            // Folder names are compared ignoring case, and a matched folder is
                            // left unchanged.
                            if (instanceFolderCHK.Folder.ToLower() == instanceFolderName.ToLower())
                                newFlowsterInstanceFolderEntryIsMatch = true;
                        }
                        if (!newFlowsterInstanceFolderEntryIsMatch)
                        {
                            context.InstanceFolder.Add(newInstanceFolderEntry);
                            context.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        RenviRio.DebugFlowster.WriteException(ex, ap, $"failed to insert dbo.InstanceFolder dbEntries to {tenantDatabaseName}");
                    }

                    // then dbo.Instance_Folder_Mapping
                    try
                    {
                        // since we do not have a database.table auto value at this state
                        InstanceFolderMapping newInstanceFolderMappingEntry = new InstanceFolderMapping() { FolderId = context.InstanceFolder.Where(x => x.Folder.ToLower() == instanceFolderName.ToLower()).Select(x => x.Id).FirstOrDefault(), InstanceId = context.FlowsterInstance.Where(x => x.Name.ToLower() == instanceName.ToLower()).Select(x => x.Id).FirstOrDefault() };
                        // FolderId and InstanceId are looked up by name ignoring case. Either one
                        // is 0 when the folder or instance row is missing, for example after an
                        // earlier step failed.
                        bool newInstanceFolderMappingEntryIsMatch = false;
                        foreach (InstanceFolderMapping instanceFolderMappingCHK in context.InstanceFolderMapping)
                        {
                            int? currentFolderId, requiredFolderId;
                            bool instanceFolderMappingIsMatch = false;
                            // Both Ids are re-queried for every mapping row. currentFolderId and
                            // requiredFolderId are reused to hold the instance Ids once the folder
                            // Ids agree.
                            currentFolderId = instanceFolderMappingCHK.FolderId;
                            requiredFolderId = context.InstanceFolder.Where(x => x.Folder.ToLower() == instanceFolderName.ToLower()).Select(x => x.Id).FirstOrDefault();
                            // A row counts as a match only when both its folder Id and its
                            // instance Id equal the looked-up values.
                            if (currentFolderId == requiredFolderId) // at this point the purposed foldername had a match so mathc it agaisnt instance name
                            {
                                currentFolderId = instanceFolderMappingCHK.InstanceId;
                                requiredFolderId = context.FlowsterInstance.Where(x => x.Name.ToLower() == instanceName.ToLower()).Select(x => x.Id).FirstOrDefault();
                                instanceFolderMappingIsMatch = currentFolderId == requiredFolderId;
                            }

                            if (instanceFolderMappingIsMatch)
                                newInstanceFolderMappingEntryIsMatch = true;
                        }
                        if (!newInstanceFolderMappingEntryIsMatch)
                        {
                            // A mapping is added only when no existing row links this folder to
                            // this instance.
                            context.InstanceFolderMapping.Add(newInstanceFolderMappingEntry);
                            context.SaveChanges();
                        }
                        
                    }
                    catch (Exception ex)
                    {
                        RenviRio.DebugFlowster.WriteException(ex, ap, $"failed to insert dbo.Instance_Folder_Mappping dbEntries to {tenantDatabaseName}");
                    }

                }
                catch (Exception ex)
                {
                    // The inner exception is logged separately so that the wrapped database error
                    // is recorded too.
                    RenviRio.DebugFlowster.WriteException(ex, ap, $"failed to insert dbEntries to {tenantDatabaseName}");
                    if (ex.InnerException != null)
                        RenviRio.DebugFlowster.WriteException(ex.InnerException, ap, $"inner - failed to insert dbEntries to {tenantDatabaseName}"); ;
                }
            }
        }
    }
}
