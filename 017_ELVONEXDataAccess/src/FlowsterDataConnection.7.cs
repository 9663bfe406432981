/*
 * Runs installer data migrations against the main database and each tenant database.
 * Main_DataRemove_UnmappedUsers works only on the main context. The other methods read every
 * MappingTenantDatabase row together with its Database details and build a connection string from
 * them. They point one shared InstallerFlowsterTenantContext at that tenant, rewrite or insert
 * rows there, and save. Each method wraps _mainContext in a using block, so it is disposed when
 * that method returns. The Tenant_ methods that return an int report how many rows they changed or
 * added across all tenants.
 */
namespace ELVONEX.DataAccess
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using System.Xml.Linq;

    using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
    using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
    using RALVIDOR.Helpers.Cryptography;

    using Microsoft.EntityFrameworkCore;

    internal partial class FlowsterDataConnection
    {
        internal async Task Main_DataRemove_UnmappedUsers()
        {
            // The logger is named after the declaring type and method, for example
            // ELVONEX.DataAccess.FlowsterDataConnection.Main_DataRemove_UnmappedUsers.
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new ELVONEX.Logging.Logger(fullMethodName);

            // Disposing _mainContext at the end of this block leaves it unusable for later calls
            // on this instance.
            using (this._mainContext)
            {
                // Loads every user id that appears in a tenant mapping into memory. The following
                // Where checks membership in this list.
                var userIdInMapping = await this._mainContext.MappingTenantUser
                                          .Select(x => x.IdUser).ToListAsync();
                // Deletes users whose Id is in no MappingTenantUser row. If the mapping table is
                // empty, the list is empty and every user is removed.
                this._mainContext.User.RemoveRange(this._mainContext.User.Where(x => !userIdInMapping.Contains(x.Id)));
                await this._mainContext.SaveChangesAsync();
            }
        }

        /// <summary>
        /// Rewrites each tenant's serialized permission XML into the PermissionDto layout and
        /// rebuilds its IdGroup list from the IdGroup column. Returns the number of permission rows
        /// touched in either branch.
        /// </summary>
        internal async Task<int> Tenant_DataUpdate_LegacyPermissions()
        {
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new ELVONEX.Logging.Logger(fullMethodName);

            // One context instance is reused for all tenants. Its connectionString is reassigned
            // before each tenant's queries run.
            var tenantContext = new InstallerFlowsterTenantContext();
            var output = 0;
            using (this._mainContext)
            {
                // Include loads the Database navigation in the same query, so the server,
                // instance, name and SQL credentials are available below.
                foreach ( var databaseEntry in this._mainContext.MappingTenantDatabase.Include(x => x.Database))
                {
                    // Composes the tenant connection string from the mapped database's server, SQL
                    // instance, database name and SQL authentication user and password.
                    var tenantConnectionString =
                        DataAccessUtils.ComposeConnectionString(
                            databaseEntry.Database.ServerName,
                            databaseEntry.Database.SqlInstance,
                            databaseEntry.Database.DbName,
                            databaseEntry.Database.SQLAuthUser,
                            databaseEntry.Database.SqlAuthPassword);
                    tenantContext.connectionString = tenantConnectionString;
                    using (tenantContext)
                    {
                        // Tenants without permission rows are skipped, including their
                        // SaveChangesAsync call.
                        if (await tenantContext.Permission.CountAsync() > 0)
                        {
                            foreach (var permissionEntry in tenantContext.Permission)
                            {
                                // SerializedPermission must hold well-formed XML. Otherwise
                                // XElement.Parse throws and the rest of the migration stops.
                                var xmldata = XElement.Parse(permissionEntry.SerializedPermission);
                                // A root named PermissionDto, in any letter case, marks the newer
                                // layout, which only needs its group list rebuilt. Any other root
                                // is treated as legacy and restructured.
                                if (xmldata.Name.ToString().ToLower() != "permissiondto")
                                {
                                    // Legacy layout: the root is renamed, and the elements below
                                    // are renamed or inserted at fixed positions relative to
                                    // existing siblings. ID_Group, ID, Description, Engines (or
                                    // Security), Database, Appearance and CentralStorageSave must
                                    // therefore be present.
                                    xmldata.Name = "PermissionDto";

                                    // idGroup
                                    var selectedNode = xmldata.Element("ID_Group");
                                    selectedNode.Name = "IdGroup";
                                    foreach (var node in selectedNode.Elements()) node.Remove();
                                    // Rebuilds the group list from the comma-separated column and
                                    // skips values already present. For example, "3,5,3" yields
                                    // <int>3</int> and <int>5</int>, because the second 3 is found
                                    // by the Any check.
                                    var lstGrpCsv = permissionEntry.IdGroup.Split(',');
                                    for (var j = 0; j < lstGrpCsv.Length; j++)
                                    {
                                        var grpId = lstGrpCsv[j];
                                        if (!selectedNode.Elements("int").Any(x => x.Value == grpId))
                                            selectedNode.Add(new XElement("int", grpId));
                                    }

                                    // id
                                    selectedNode = xmldata.Element("ID");
                                    selectedNode.Name = "Id";
                                    // The Id element takes the row's primary key, replacing
                                    // whatever value the legacy XML held.
                                    selectedNode.Value = permissionEntry.Id.ToString();

                                    // serializedpermission
                                    selectedNode = xmldata.Element("Description");
                                    // Inserts an empty SerializedPermission element directly after
                                    // Description.
                                    selectedNode.AddAfterSelf(new XElement("SerializedPermission"));

                                    // engines
                                    if (!xmldata.Elements("Engines").Any())
                                    {
                                        // When Engines is missing, it is created after Security
                                        // with the value false. The FlowsterInstances step that
                                        // follows needs an Engines element to anchor on.
                                        selectedNode = xmldata.Element("Security");
                                        selectedNode.AddAfterSelf(new XElement("Engines", "false"));
                                    }

                                    // flowster instances
                                    selectedNode = xmldata.Element("Engines");
                                    // FlowsterInstances is placed after Engines and copies the
                                    // text value of the legacy Database element.
                                    selectedNode.AddAfterSelf(
                                        new XElement("FlowsterInstances", xmldata.Element("Database").Value));
                                    selectedNode = xmldata.Element("Appearance");
                                    selectedNode.AddAfterSelf(new XElement("PortalAppearance", "false"));
                                    selectedNode = xmldata.Element("CentralStorageSave");
                                    // Each AddAfterSelf on CentralStorageSave inserts directly
                                    // after it, pushing earlier inserts further down. The
                                    // resulting order is CentralStorageSave, EnableStaging,
                                    // CertStore, PlatformStatus, GDPR.
                                    selectedNode.AddAfterSelf(new XElement("GDPR", "false"));
                                    selectedNode.AddAfterSelf(new XElement("PlatformStatus", "false"));
                                    selectedNode.AddAfterSelf(new XElement("CertStore", "false"));

                                    // enable staging
                                    selectedNode.AddAfterSelf(new XElement("EnableStaging", "false"));
                                    // XDocument.ToString omits the declaration, so it is prepended
                                    // by hand. The stored text starts with the utf-16 XML
                                    // declaration, then a newline, then the element tree.
                                    var xdecl = new XDeclaration("1.0", "utf-16", null);
                                    var xdoc = new XDocument(xdecl, xmldata);
                                    permissionEntry.SerializedPermission = xdoc.Declaration + Environment.NewLine
                                                                                            + xdoc;
                                    // Counts each legacy row converted in this tenant. The total
                                    // accumulates across all tenants.
                                    output++;
                                }
                                else
                                {
                                    // idGroup
                                    var selectedNode = xmldata.Element("IdGroup");
                                    // Newer-layout rows keep their structure. Only the IdGroup
                                    // children are rebuilt from the IdGroup column, with the same
                                    // duplicate skipping as the legacy branch.
                                    foreach (var node in selectedNode.Elements()) node.Remove();
                                    var lstGrpCsv = permissionEntry.IdGroup.Split(',');
                                    for (var j = 0; j < lstGrpCsv.Length; j++)
                                    {
                                        var grpId = lstGrpCsv[j];
                                        if (!selectedNode.Elements("int").Any(x => x.Value == grpId))
                                            selectedNode.Add(new XElement("int", grpId));
                                    }

                                    // Rows already in the new layout are counted too, so output
                                    // equals the total number of permission rows across tenants
                                    // that had any.
                                    output++;
                                }
                            }

                            // All XML rewrites for this tenant are saved in one call after the
                            // loop.
                            await tenantContext.SaveChangesAsync();
                        }
                    }
                }
            }

            return output;
        }

        /// <summary>
        /// Sets WfLog.WorkflowStatusId from the last word of the log text and returns how many
        /// entries received a status across all tenants.
        /// </summary>
        internal async Task<int> Tenant_DataUpdate_WfLogWf()
        {
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new ELVONEX.Logging.Logger(fullMethodName);

            var tenantContext = new InstallerFlowsterTenantContext();
            var count = 0;
            using (this._mainContext)
            {
                foreach (var databaseEntry in this._mainContext.MappingTenantDatabase.Include(x => x.Database))
                {
                    var tenantConnectionString = DataAccessUtils.ComposeConnectionString(
                        databaseEntry.Database.ServerName,
                        databaseEntry.Database.SqlInstance,
                        databaseEntry.Database.DbName,
                        databaseEntry.Database.SQLAuthUser,
                        databaseEntry.Database.SqlAuthPassword);
                    tenantContext.connectionString = tenantConnectionString;
                    using (tenantContext)
                    {
                        // The case guards are checked top to bottom, and the first matching suffix
                        // wins. A null Data does not match the string pattern, so that entry is
                        // left unchanged, as is any text with no listed suffix.
                        foreach (var wfLogEntry in tenantContext.WfLog)
                            switch (wfLogEntry.Data)
                            {
                                // Trailing dots are trimmed and the text is lower-cased before the
                                // suffix test. For example, "Request was Denied." becomes "request
                                // was denied" and maps to Denied. The leading space in each suffix
                                // means a lone word such as "denied" does not match.
                                case string _ when wfLogEntry.Data.TrimEnd('.').ToLower().EndsWith(" denied"):
                                    wfLogEntry.WorkflowStatusId = WorkflowStateEnum.Denied;
                                    count++;
                                    break;
                                case string _ when wfLogEntry.Data.TrimEnd('.').ToLower().EndsWith(" terminated"):
                                    wfLogEntry.WorkflowStatusId = WorkflowStateEnum.Terminated;
                                    count++;
                                    break;
                                case string _ when wfLogEntry.Data.TrimEnd('.').ToLower().EndsWith(" expired"):
                                    wfLogEntry.WorkflowStatusId = WorkflowStateEnum.Expired;
                                    count++;
                                    break;
                                case string _ when wfLogEntry.Data.TrimEnd('.').ToLower().EndsWith(" exception"):
                                    wfLogEntry.WorkflowStatusId = WorkflowStateEnum.UnhandledException;
                                    count++;
                                    break;
                                case string _ when wfLogEntry.Data.TrimEnd('.').ToLower().EndsWith(" aborted"):
                                    wfLogEntry.WorkflowStatusId = WorkflowStateEnum.Aborted;
                                    count++;
                                    break;
                                case string _ when wfLogEntry.Data.TrimEnd('.').ToLower().EndsWith(" completed"):
                                    wfLogEntry.WorkflowStatusId = WorkflowStateEnum.Completed;
                                    count++;
                                    break;
                                case string _ when wfLogEntry.Data.TrimEnd('.').ToLower().EndsWith(" started"):
                                    wfLogEntry.WorkflowStatusId = WorkflowStateEnum.Started;
                                    count++;
                                    break;
                                // A text ending in " approval", such as "waiting for approval",
                                // maps to WaitingForApproval.
                                case string _ when wfLogEntry.Data.TrimEnd('.').ToLower().EndsWith(" approval"):
                                    wfLogEntry.WorkflowStatusId = WorkflowStateEnum.WaitingForApproval;
                                    count++;
                                    break;
                                case string _ when wfLogEntry.Data.TrimEnd('.').ToLower().EndsWith(" error"):
                                    wfLogEntry.WorkflowStatusId = WorkflowStateEnum.RuntimeError;
                                    count++;
                                    break;
                            }

                        // Saves the status changes for this tenant before the context moves on to
                        // the next tenant.
                        await tenantContext.SaveChangesAsync();
                    }
                }
            }

            // Returns the number of entries given a status across all tenants, not per tenant.
            return count;
        }

        /// <summary>
        /// Sets ActivityApprovalDetail.ActivityType from which of IdRole and IdActivityApprovalRole
        /// is filled.
        /// </summary>
        internal async Task Tenant_DataUpdate_ActivityApprovalDetailSetActivityType()
        {
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new ELVONEX.Logging.Logger(fullMethodName);

            var tenantContext = new InstallerFlowsterTenantContext();
            using (this._mainContext)
            {
                foreach (var databaseEntry in this._mainContext.MappingTenantDatabase.Include(x => x.Database))
                {
                    var tenantConnectionString = DataAccessUtils.ComposeConnectionString(
                        databaseEntry.Database.ServerName,
                        databaseEntry.Database.SqlInstance,
                        databaseEntry.Database.DbName,
                        databaseEntry.Database.SQLAuthUser,
                        databaseEntry.Database.SqlAuthPassword);
                    tenantContext.connectionString = tenantConnectionString;
                    using (tenantContext)
                    {
                        foreach (var activityApprovalDetail in tenantContext.ActivityApprovalDetail)
                        {
                            // Only IdActivityApprovalRole set gives Approval. Only IdRole set
                            // gives SpecificRole. Neither set gives SpecificUser. When both are
                            // set, none of the three conditions holds and ActivityType keeps its
                            // stored value.
                            if (!activityApprovalDetail.IdRole.HasValue
                                && activityApprovalDetail.IdActivityApprovalRole.HasValue)
                                activityApprovalDetail.ActivityType = ActivityType.Approval;
                            if (activityApprovalDetail.IdRole.HasValue
                                && !activityApprovalDetail.IdActivityApprovalRole.HasValue)
                                activityApprovalDetail.ActivityType = ActivityType.SpecificRole;
                            if (!activityApprovalDetail.IdRole.HasValue
                                && !activityApprovalDetail.IdActivityApprovalRole.HasValue)
                                activityApprovalDetail.ActivityType = ActivityType.SpecificUser;
                        }

                        // One save per tenant commits all ActivityType changes made for that
                        // tenant.
                        await tenantContext.SaveChangesAsync();
                    }
                }
            }
        }

        /// <summary>
        /// Copies custom CSS themes from the install folder into each tenant's CustomTheme table
        /// and returns the number of rows inserted across all tenants. installdir is combined with
        /// backslash-separated relative paths.
        /// </summary>
        internal async Task<int> Tenant_DataInsert_MigrateCssFilesToDatabase(string installdir)
        {
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new ELVONEX.Logging.Logger(fullMethodName);
            var tenantContext = new InstallerFlowsterTenantContext();
            var output = 0;

            using (this._mainContext)
            {
                foreach (var databaseEntry in this._mainContext.MappingTenantDatabase.Include(x => x.Database))
                {
                    var tenantConnectionString = DataAccessUtils.ComposeConnectionString(
                        databaseEntry.Database.ServerName,
                        databaseEntry.Database.SqlInstance,
                        databaseEntry.Database.DbName,
                        databaseEntry.Database.SQLAuthUser,
                        databaseEntry.Database.SqlAuthPassword);
                    tenantContext.connectionString = tenantConnectionString;
                    using (tenantContext)
                    {
                        // The tenant is identified by the mapping's IdDatabase. Folder and file
                        // names below are matched against this number.
                        var currentTenantId = databaseEntry.IdDatabase;
                        // Any exception here, such as a missing folder or a non-numeric id, ends
                        // the administrator theme step for this tenant only. The portal step below
                        // still runs.
                        try
                        {
                            // migrate administrator custom themes
                            var adminCssParentPath = Path.Combine(installdir, "Web\\wwwroot\\CustomTheme");
                            var adminSubdirs = Directory.GetDirectories(adminCssParentPath);
                            // The pattern is not anchored and its dot matches any character. It
                            // accepts names such as Tenant_7.txt or Tenant_123.txt, with one to
                            // three digits after Tenant_.
                            var tenantXFileFormat = new Regex("Tenant_[\\d](\\d?)(\\d?).txt");
                            var adminTenantFile = Directory.GetFiles(adminCssParentPath)
                                .Where(
                                    x => tenantXFileFormat.IsMatch(Path.GetFileName(x)) && Convert.ToInt32(
                                             Path.GetFileName(x).Split('.')[0].Split('_').LastOrDefault())
                                         == currentTenantId).FirstOrDefault();
                            // User folders are walked only when at least one subdirectory path
                            // under CustomTheme contains "User".
                            if (adminSubdirs != null && adminSubdirs.Count() > 0
                                                     && adminSubdirs.Any(x => x.Contains("User")))
                            {
                                var adminUserDirs = Directory.GetDirectories(adminCssParentPath);
                                foreach (var userXPath in adminUserDirs)
                                {
                                    // The folder name is the text after the last backslash, and
                                    // the user id is the text after its last underscore. For
                                    // example, ...\CustomTheme\User_12 gives "12".
                                    var currUserFolderName = userXPath.Split('\\').LastOrDefault();
                                    var userId = currUserFolderName.Split('_').LastOrDefault();
                                    if (Directory.GetDirectories(userXPath).Count() > 0)
                                    {
                                        var tenantDirsInUserPath = Directory.GetDirectories(userXPath);
                                        foreach (var tenantXPath in tenantDirsInUserPath)
                                        {
                                            var currTenantFolderName = tenantXPath.Split('\\').LastOrDefault();
                                            // Tenant subfolders are named the same way. For
                                            // example, Tenant_4 gives "4", which is compared as a
                                            // string with currentTenantId.
                                            var tenantId = currTenantFolderName.Split('_').LastOrDefault();
                                            if (tenantId
                                                == currentTenantId.ToString()) // same tenant domain as current
                                            {
                                                if (Directory.GetFiles(tenantXPath).Count() > 0)
                                                {
                                                    var content = string.Empty;
                                                    var cssFilesList = Directory.GetFiles(tenantXPath);
                                                    foreach (var cssFile in cssFilesList)
                                                    {
                                                        // content is set only when a file named site.css is
                                                        // read. For any other file, it keeps the last value
                                                        // read, or the empty string if none has been read
                                                        // yet.
                                                        if (Path.GetFileName(cssFile).ToLower() == "site.css")
                                                            using (var sr = new StreamReader(cssFile))
                                                            {
                                                                content = sr.ReadToEnd();
                                                            }

                                                        // Decides whether the theme belongs to the tenant as
                                                        // a whole. This is the case when a Tenant_N.txt file
                                                        // with N equal to this tenant contains exactly this
                                                        // user id after trimming.
                                                        var isTenantCss = false;
                                                        var adminFiles = Directory.GetFiles(adminCssParentPath)
                                                            .Where(
                                                                x => tenantXFileFormat.IsMatch(
                                                                    Path.GetFileName(x)));
                                                        foreach (var tenantTxtFile in adminFiles)
                                                            if (Convert.ToInt32(
                                                                    Path.GetFileName(tenantTxtFile).Split('.')[0]
                                                                        .Split('_').LastOrDefault()) == currentTenantId)
                                                            {
                                                                var userIdInTenantXfile = File
                                                                    .ReadAllText(tenantTxtFile).Trim();
                                                                if (userIdInTenantXfile == userId)
                                                                    isTenantCss =
                                                                        true; // user corresponds to the tenant directory containing the .css file
                                                            }

                                                        // A tenant-wide theme is stored with a null UserId.
                                                        // Otherwise the folder's user id is parsed as an
                                                        // int, and a non-numeric id throws into the catch
                                                        // below.
                                                        var newCustomThemeEntry = new CustomTheme
                                                                                      {
                                                                                          UserId = isTenantCss
                                                                                                       ? (int?)null
                                                                                                       : Convert
                                                                                                           .ToInt32(
                                                                                                               userId),
                                                                                          Style = content,
                                                                                          Type = CustomThemeType
                                                                                              .Administrator
                                                                                      };
                                                        // Duplicates are detected by UserId and Type against
                                                        // the rows already in the database. Because each
                                                        // insert is saved immediately, later files for the
                                                        // same user find the earlier row and are skipped.
                                                        var newEntryExists = false;
                                                        foreach (var existingEntry in tenantContext.CustomTheme)
                                                            if (existingEntry.UserId == newCustomThemeEntry.UserId
                                                                && existingEntry.Type == newCustomThemeEntry.Type)
                                                            {
                                                                newEntryExists = true;
                                                                break;
                                                            }

                                                        if (!newEntryExists)
                                                        {
                                                            await tenantContext.CustomTheme.AddAsync(
                                                                newCustomThemeEntry);
                                                            await tenantContext.SaveChangesAsync();
                                                            output++;
                                                            // The logged flag is true for a user-specific theme
                                                            // and false for a tenant-wide one.
                                                            logger.Log(
                                                                $"added administrator user id {userId} custom theme for {!isTenantCss}");
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            // The inner exception is logged when present, otherwise the exception
                            // itself. The loop then continues with the portal themes.
                            logger.Log(
                                "_install: failed to migrate administrator css data to the database",
                                exception.InnerException ?? exception);
                        }

                        // migrate portal themes
                        try
                        {
                            var portalCssParentPath = Path.Combine(installdir, "Web\\wwwroot\\css");
                            // Matches names like site_2_7.css, with one to three digits in each
                            // number. The pattern is unanchored, so longer names containing such
                            // text also match.
                            var portalCssFileFormat =
                                new Regex("site_[\\d](\\d?)(\\d?)_[\\d](\\d?)(\\d?).css");
                            var content = string.Empty;
                            var portalCssFilesList = Directory.GetFiles(portalCssParentPath)
                                .Where(x => portalCssFileFormat.IsMatch(Path.GetFileName(x)));
                            if (portalCssFilesList != null && portalCssFilesList.Count() > 0)
                                foreach (var cssFile in portalCssFilesList)
                                {
                                    // The tenant id is the last underscore-separated part before
                                    // the first dot. For example, site_2_7.css gives site_2_7 and
                                    // then 7.
                                    var tenantIdInFileName = Convert.ToInt32(
                                        Path.GetFileName(cssFile).Split('.')[0].Split('_').LastOrDefault());
                                    if (tenantIdInFileName == currentTenantId)
                                    {
                                        // add custom style to db
                                        using (var sr = new StreamReader(cssFile))
                                        {
                                            content = sr.ReadToEnd();
                                        }

                                        var newPortalCustomThemeEntry = new CustomTheme
                                                                            {
                                                                                UserId = null,
                                                                                Style = content,
                                                                                Type = CustomThemeType.Portal
                                                                            };
                                        // The check is only on Type Portal, so each tenant gets at
                                        // most one portal theme. Once a portal row exists, either
                                        // in the database or from an earlier file, further
                                        // matching files are ignored.
                                        var newEntryExists = false;
                                        foreach (var existingEntry in tenantContext.CustomTheme)
                                            if (existingEntry.Type == newPortalCustomThemeEntry.Type)
                                            {
                                                newEntryExists = true;
                                                break;
                                            }

                                        if (!newEntryExists)
                                        {
                                            await tenantContext.CustomTheme.AddAsync(newPortalCustomThemeEntry);
                                            await tenantContext.SaveChangesAsync();
                                            logger.Log("added portal custom theme");
                                            output++;
                                        }
                                    }
                                }
                        }
                        catch (Exception exception)
                        {
                            logger.Log(
                                "_install: failed to migrate portal css data to the database",
                                exception.InnerException ?? exception);
                        }

                        // Commits any remaining tracked changes for this tenant. The inserts above
                        // were already saved one by one.
                        await tenantContext.SaveChangesAsync();
                    }
                }
            }

            // Returns the combined count of administrator and portal theme rows added across all
            // tenants.
            return output;
        }
    }
}
