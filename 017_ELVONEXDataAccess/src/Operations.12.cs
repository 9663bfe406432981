/*
 * Visits each tenant database listed in a main database and rewrites tenant rows in place.
 * UpdateLegacyPermissions migrates the XML held in each Permission record, and UpdateWFLogWF sets
 * each WfLog row's WorkflowStatusId from the closing word of its Data text. Both methods build a
 * SQL Server connection string for the main database from their parameters, give it to an
 * InstallerFlowsterMainContext, and enumerate its Databases. For each entry they build a tenant
 * connection string from the stored server, instance, catalog and credentials and give it to a
 * fresh InstallerFlowsterTenantContext. Entities are changed while being enumerated and written
 * with one SaveChanges per tenant. A failure inside one tenant is logged through DebugFlowster and
 * the loop moves on to the next tenant.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Microsoft.EntityFrameworkCore;

using RALVIDOR.Flowster.DAL.TenantLibrary;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Helpers;

using RenviRio;
namespace ELVONEX.DataAccess
{
    public partial class Operations
    {
        /// <summary>
        /// Converts Permission XML in every tenant to the PermissionDto layout, or tops up records
        /// already in that layout with missing flag nodes. The return value is the number of
        /// records that went through the legacy conversion, summed over all tenants. Records that
        /// only received missing nodes are not counted.
        /// </summary>
        public static int UpdateLegacyPermissions(string mainServer, string mainInstance, string mainDatabaseName, string mainAuthentication, string mainUser, string mainPassword)
        {
            // The call string is the tag passed to every DebugFlowster entry, for example
            // "ELVONEX.DataAccess.Operations.UpdateLegacyPermissions".
            var method = MethodBase.GetCurrentMethod();
            var call = $"{method.DeclaringType}.{method.Name}";

            // Incremented only in the legacy-conversion branch below, once per converted record.
            int counter = 0;

            // The main context is disposed when the method leaves this block, after all tenants
            // have been processed.
            using (InstallerFlowsterMainContext ctxMain = new InstallerFlowsterMainContext())
            {
                string connectionStringMain = string.Empty;

                // The comparison is exact and case-sensitive, so only "windows" selects integrated
                // security. Any other value, including "Windows" or null, builds a string with
                // mainUser and mainPassword.
                if (mainAuthentication == "windows")
                {
                    // A null, empty or "0" instance means the default instance, so Data Source is
                    // the server alone. For example, server "srv" and instance "inst" give
                    // "srv\inst", while instance "0" gives just "srv".
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        // MultipleActiveResultSets=true lets one connection keep several result
                        // sets open. This matters here because rows are modified while enumeration
                        // is still running.
                        connectionStringMain = String.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true"
                            , mainServer
                            , mainDatabaseName);
                    }
                    else
                    {
                        connectionStringMain = String.Format("Data Source={0}\\{1};Initial Catalog={2};Integrated Security=true;MultipleActiveResultSets=true"
                            , mainServer
                            , mainInstance
                            , mainDatabaseName);
                    }
                }
                else
                {
                    // Same instance rule as the Windows branch, with user and password placed in
                    // the string.
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        connectionStringMain = String.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true"
                            , mainServer
                            , mainDatabaseName
                            , mainUser
                            , mainPassword);
                    }
                    else
                    {
                        connectionStringMain = String.Format("Data Source={0}\\{1};Initial Catalog={2};User Id={3};Password={4};MultipleActiveResultSets=true"
                            , mainServer
                            , mainInstance
                            , mainDatabaseName
                            , mainUser
                            , mainPassword);
                    }
                }

                // Assigned before the first query on ctxMain, so Databases and every later query
                // use this connection string.
                ctxMain.connectionString = connectionStringMain;

                // With no rows the whole tenant loop is skipped and the method returns 0.
                if (ctxMain.Databases.Count() > 0)
                {
                    // loop through active tenant databases
                    DebugFlowster.WriteInfo(call, $"tenant databases count: {ctxMain.Databases.Count()}");

                    // Declared outside the loop and overwritten for each tenant. No value carries
                    // from one tenant to the next, because one of the two branches below always
                    // assigns it.
                    string connectionStringTenant = string.Empty;
                    foreach (Database database in ctxMain.Databases)
                    {
                        // A new tenant context per database keeps change tracking separate for
                        // each tenant and disposes it before the next tenant.
                        using (InstallerFlowsterTenantContext ctxTenant = new InstallerFlowsterTenantContext())
                        {
                            string datasource = string.Empty;
                            // ServerName is preferred. ServerIp is used only when ServerName is
                            // null, empty or "0", and SqlInstance is appended after a backslash
                            // unless it is null, empty or "0".
                            if (!string.IsNullOrEmpty(database.ServerName) && database.ServerName != "0")
                            {
                                if (!string.IsNullOrEmpty(database.SqlInstance) && database.SqlInstance != "0")
                                {
                                    datasource = $"{database.ServerName}\\{database.SqlInstance}";
                                }
                                else
                                {
                                    datasource = $"{database.ServerName}";
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(database.SqlInstance) && database.SqlInstance != "0")
                                {
                                    datasource = $"{database.ServerIp}\\{database.SqlInstance}";
                                }
                                else
                                {
                                    datasource = $"{database.ServerIp}";
                                }
                            }

                            // An empty or "0" SQLAuthUser selects integrated security. Otherwise
                            // the stored SqlAuthPassword is decrypted with
                            // Cryptography.Decrypt.WithAES, using a key returned by
                            // ProtStrings.GetString. This step runs before the try block, so an
                            // exception thrown while decrypting is not caught by the per-tenant
                            // handler below.
                            if (string.IsNullOrEmpty(database.SQLAuthUser) || database.SQLAuthUser == "0")
                                connectionStringTenant = String.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true"
                                    , datasource
                                    , database.DbName);
                            else
                                connectionStringTenant = $"Data Source={datasource};Initial Catalog={database.DbName};User Id={database.SQLAuthUser};Password={RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(database.SqlAuthPassword, ProtStrings.GetString(ProtStrings.lsb))};MultipleActiveResultSets=true";

                            // Everything for one tenant runs inside this try, so a connection or
                            // save failure is logged and the loop continues with the next
                            // database.
                            try
                            {
                                ctxTenant.connectionString = connectionStringTenant;

                                // Logs which EF Core provider the tenant context reports, as a
                                // trace that the tenant context was reached.
                                DebugFlowster.WriteInfo(call, $"[in tenants foreach] {ctxTenant.Database.ProviderName}");

                                // When the tenant has no Permission rows, no SaveChanges call is
                                // made for it.
                                if (ctxTenant.Permission.Count() > 0)
                                {
                                    // Each record is handled in its own try below, so one
                                    // malformed record does not block the others in the same
                                    // tenant.
                                    foreach (RALVIDOR.Flowster.DAL.DtoLibrary.Database.Permission permission in ctxTenant.Permission)
                                    {
                                        try
                                        {
                                            // Parse throws on null or malformed XML; that is
                                            // logged by the inner catch and the record is left
                                            // unchanged. All edits are made on this parsed copy,
                                            // and SerializedPermission is assigned only at the end
                                            // of each branch, so an exception partway through
                                            // discards every edit to that record.
                                            XElement rootElement = XElement.Parse(permission.SerializedPermission);
                                            // The root name is compared in lower case. A root
                                            // other than permissiondto is treated as the legacy
                                            // layout and converted, while an existing
                                            // PermissionDto root goes to the else branch.
                                            var checker = rootElement.Name.ToString().ToLower();
                                            if (checker != "permissiondto")
                                            {
                                                // The legacy path renames elements, so it expects
                                                // ID_Group, ID, Description, Security or Engines,
                                                // Database, Appearance, and Internationalization or
                                                // CentralStorageSave to exist. If one is absent,
                                                // Element returns null, the dereference throws, and
                                                // the record is skipped by the catch.
                                                rootElement.Name = "PermissionDto";

                                                #region update IdGroup
                                                // The group list is rebuilt from the entity's
                                                // IdGroup column rather than kept from the old XML.
                                                // All existing children are removed first.
                                                XElement element = rootElement.Element("ID_Group");
                                                element.Name = "IdGroup";
                                                // ToList takes a snapshot, so removing children does
                                                // not disturb the sequence being iterated.
                                                foreach (XElement xe in element.Elements().ToList())
                                                {
                                                    xe.Remove();   // remove all intgroup elements
                                                }
                                                // IdGroup is split on commas and duplicates are
                                                // skipped. For example, "3,7,3" yields int children
                                                // 3 and 7. An empty IdGroup yields one empty int
                                                // element, and a null IdGroup throws and is logged.
                                                string[] grpIds = permission.IdGroup.Split(',');
                                                for (int i = 0; i < grpIds.Length; i++)
                                                {
                                                    string grpId = grpIds[i];
                                                    if (!element.Elements("int").Any(x => x.Value == grpId))
                                                        element.Add(new XElement("int", grpId));
                                                }
                                                #endregion update IdGroup

                                                #region update ID from ID to Id
                                                element = rootElement.Element("ID");
                                                element.Name = "Id";
                                                // The Id text is overwritten with the entity's Id,
                                                // so the XML matches the row it is stored in.
                                                element.Value = permission.Id.ToString();
                                                #endregion

                                                #region update SerializedPermission
                                                element = rootElement.Element("Description");
                                                // Inserts an empty SerializedPermission element
                                                // directly after Description.
                                                element.AddAfterSelf(new XElement("SerializedPermission"));
                                                #endregion update SerializedPermission

                                                #region add missing nodes (if any)
                                                // Engines permissions
                                                if (!rootElement.Elements("Engines").Any())
                                                {
                                                    // Engines is added with value false after Security
                                                    // only when it is missing. The next lookup then
                                                    // finds Engines in both cases.
                                                    element = rootElement.Element("Security");
                                                    element.AddAfterSelf(new XElement("Engines", "false"));
                                                }
                                                element = rootElement.Element("Engines");
                                                // FlowsterInstances is always added right after
                                                // Engines and takes the text of the Database
                                                // element. A record converted twice would therefore
                                                // get it twice, but converted records leave this
                                                // branch because their root is PermissionDto.
                                                element.AddAfterSelf(new XElement("FlowsterInstances", rootElement.Element("Database").Value));

                                                // Portal permissions
                                                element = rootElement.Element("Appearance");
                                                // PortalAppearance is inserted unconditionally,
                                                // directly after Appearance.
                                                element.AddAfterSelf(new XElement("PortalAppearance", "false"));
                                                // CentralStorageSave must exist before the admin
                                                // flags below, which use it as their anchor. It is
                                                // added after Internationalization when missing.
                                                if (!rootElement.Elements("CentralStorageSave").Any())
                                                {
                                                    element = rootElement.Element("Internationalization");
                                                    element.AddAfterSelf(new XElement("CentralStorageSave", "false"));
                                                }

                                                // Admin permissions
                                                element = rootElement.Element("CentralStorageSave");
                                                // Each AddAfterSelf inserts directly after
                                                // CentralStorageSave, so the four calls end in
                                                // reverse order: CentralStorageSave, EnableStaging,
                                                // CertStore, PlatformStatus, GDPR.
                                                element.AddAfterSelf(new XElement("GDPR", "false"));
                                                element.AddAfterSelf(new XElement("PlatformStatus", "false"));
                                                element.AddAfterSelf(new XElement("CertStore", "false"));
                                                element.AddAfterSelf(new XElement("EnableStaging", "false"));

                                                #endregion

                                                #region save modifications to DB
                                                // XDocument.ToString omits the declaration, so it is
                                                // prepended by hand, followed by a newline. The
                                                // stored text begins with an xml declaration naming
                                                // version 1.0 and encoding utf-16.
                                                XDeclaration decl = new XDeclaration("1.0", "utf-16", null);
                                                XDocument xDoc = new XDocument(decl, rootElement);
                                                permission.SerializedPermission = $"{xDoc.Declaration}{Environment.NewLine}{xDoc.ToString()}";

                                                // Counted here, before SaveChanges, once the XML has
                                                // been rewritten and assigned to the entity.
                                                counter++;
                                                #endregion
                                            }
                                            else
                                            {
                                                //  remove and update IdGroup
                                                #region update IdGroup
                                                XElement element = rootElement.Element("IdGroup");
                                                // Same IdGroup rebuild as the legacy branch, but the
                                                // element is already named IdGroup. If it is absent,
                                                // the null dereference is caught and the record is
                                                // left unchanged.
                                                foreach (XElement xe in element.Elements().ToList())
                                                {
                                                    xe.Remove();   // remove all intgroup elements
                                                }
                                                // For example, "5,5,9" yields int children 5 and 9.
                                                string[] grpIds = permission.IdGroup.Split(',');
                                                for (int i = 0; i < grpIds.Length; i++)
                                                {
                                                    string grpId = grpIds[i];
                                                    if (!element.Elements("int").Any(x => x.Value == grpId))
                                                        element.Add(new XElement("int", grpId));
                                                }
                                                #endregion update IdGroup

                                                #region add missing nodes (if any)
                                                // The chain below inserts each missing node after
                                                // the one before it in this sequence. A record
                                                // missing all of them ends with
                                                // Internationalization, AddTenant, RemoveTenant and
                                                // so on through SharedHistory. Each anchor either
                                                // existed already or was added by the previous step,
                                                // so only a missing Internationalization leaves the
                                                // chain without an anchor.
                                                element = rootElement.Element("Internationalization");
                                                if (!rootElement.Elements("AddTenant").Any())
                                                {
                                                    element = rootElement.Element("Internationalization");
                                                    element.AddAfterSelf(new XElement("AddTenant", "false"));
                                                }
                                                // If AddTenant already existed elsewhere in the
                                                // document, RemoveTenant is placed after it wherever
                                                // it is, not after Internationalization.
                                                if (!rootElement.Elements("RemoveTenant").Any())
                                                {
                                                    element = rootElement.Element("AddTenant");
                                                    element.AddAfterSelf(new XElement("RemoveTenant", "false"));
                                                }
                                                if (!rootElement.Elements("ChangeTenantInfo").Any())
                                                {
                                                    element = rootElement.Element("RemoveTenant");
                                                    element.AddAfterSelf(new XElement("ChangeTenantInfo", "false"));
                                                }
                                                if (!rootElement.Elements("AddTenantAgent").Any())
                                                {
                                                    element = rootElement.Element("ChangeTenantInfo");
                                                    element.AddAfterSelf(new XElement("AddTenantAgent", "false"));
                                                }
                                                if (!rootElement.Elements("RemoveTenantAgent").Any())
                                                {
                                                    element = rootElement.Element("AddTenantAgent");
                                                    element.AddAfterSelf(new XElement("RemoveTenantAgent", "false"));
                                                }
                                                if (!rootElement.Elements("AddTenantUser").Any())
                                                {
                                                    element = rootElement.Element("RemoveTenantAgent");
                                                    element.AddAfterSelf(new XElement("AddTenantUser", "false"));
                                                }
                                                if (!rootElement.Elements("RemoveTenantUser").Any())
                                                {
                                                    element = rootElement.Element("AddTenantUser");
                                                    element.AddAfterSelf(new XElement("RemoveTenantUser", "false"));
                                                }
                                                // CentralStorageSave can already exist, at its
                                                // legacy-conversion position after
                                                // Internationalization. In that case it is left
                                                // where it is and EnableStaging is anchored to it.
                                                if (!rootElement.Elements("CentralStorageSave").Any())
                                                {
                                                    element = rootElement.Element("RemoveTenantUser");
                                                    element.AddAfterSelf(new XElement("CentralStorageSave", "false"));
                                                }
                                                // For a record converted above, EnableStaging,
                                                // CertStore, PlatformStatus and GDPR already exist,
                                                // so only LocalLogging and SharedHistory are added.
                                                // LocalLogging goes after CertStore and
                                                // SharedHistory after GDPR.
                                                if (!rootElement.Elements("EnableStaging").Any())
                                                {
                                                    element = rootElement.Element("CentralStorageSave");
                                                    element.AddAfterSelf(new XElement("EnableStaging", "false"));
                                                }
                                                if (!rootElement.Elements("CertStore").Any())
                                                {
                                                    element = rootElement.Element("EnableStaging");
                                                    element.AddAfterSelf(new XElement("CertStore", "false"));
                                                }
                                                if (!rootElement.Elements("LocalLogging").Any())
                                                {
                                                    element = rootElement.Element("CertStore");
                                                    element.AddAfterSelf(new XElement("LocalLogging", "false"));
                                                }
                                                if (!rootElement.Elements("PlatformStatus").Any())
                                                {
                                                    element = rootElement.Element("LocalLogging");
                                                    element.AddAfterSelf(new XElement("PlatformStatus", "false"));
                                                }
                                                if (!rootElement.Elements("GDPR").Any())
                                                {
                                                    element = rootElement.Element("PlatformStatus");
                                                    element.AddAfterSelf(new XElement("GDPR", "false"));
                                                }
                                                if (!rootElement.Elements("SharedHistory").Any())
                                                {
                                                    element = rootElement.Element("GDPR");
                                                    element.AddAfterSelf(new XElement("SharedHistory", "false"));
                                                }
                                                #endregion

                                                #region save modifications to DB
                                                // Written back with the same declaration format as
                                                // the legacy branch. The record is saved with the
                                                // tenant but does not add to counter.
                                                XDeclaration decl = new XDeclaration("1.0", "utf-16", null);
                                                XDocument xDoc = new XDocument(decl, rootElement);
                                                permission.SerializedPermission = $"{xDoc.Declaration}{Environment.NewLine}{xDoc.ToString()}";
                                                #endregion
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // Only this record is skipped; the loop goes on and
                                            // the tenant's SaveChanges still runs for records that
                                            // succeeded.
                                            DebugFlowster.WriteException(ex, call, $"failed to parse SerializedPermission data");
                                        }
                                    }

                                    // One SaveChanges per tenant writes every SerializedPermission
                                    // assigned in the loop. It runs after enumeration ends.
                                    ctxTenant.SaveChanges();
                                }
                            }
                            catch(Exception ex)
                            {
                                // Catches connection, query and save failures for this tenant;
                                // processing continues with the next database.
                                DebugFlowster.WriteException(ex, call, $"failed to update legacy permissions");
                            }
                        }
                    }
                }
            }

            // The total number of legacy conversions across all tenants.
            return counter;
        }

        /// <summary>
        /// Sets WorkflowStatusId on every WfLog row of every tenant from the last word of its Data
        /// text. Connection strings are built exactly as in UpdateLegacyPermissions, and each
        /// tenant's changes are written with one SaveChanges.
        /// </summary>
        public static int UpdateWFLogWF(string mainServer, string mainInstance, string mainDatabaseName, string mainAuthentication, string mainUser, string mainPassword)
        {
            var method = MethodBase.GetCurrentMethod();
            var call = $"{method.DeclaringType}.{method.Name}";

            int counter = 0;

            using (InstallerFlowsterMainContext ctxMain = new InstallerFlowsterMainContext())
            {
                string connectionStringMain = string.Empty;

                // Same rules as above: exact "windows" selects integrated security, and a null,
                // empty or "0" instance means the server name alone.
                if (mainAuthentication == "windows")
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        connectionStringMain = String.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true"
                            , mainServer
                            , mainDatabaseName);
                    }
                    else
                    {
                        connectionStringMain = String.Format("Data Source={0}\\{1};Initial Catalog={2};Integrated Security=true;MultipleActiveResultSets=true"
                            , mainServer
                            , mainInstance
                            , mainDatabaseName);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        connectionStringMain = String.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true"
                            , mainServer
                            , mainDatabaseName
                            , mainUser
                            , mainPassword);
                    }
                    else
                    {
                        connectionStringMain = String.Format("Data Source={0}\\{1};Initial Catalog={2};User Id={3};Password={4};MultipleActiveResultSets=true"
                            , mainServer
                            , mainInstance
                            , mainDatabaseName
                            , mainUser
                            , mainPassword);
                    }
                }

                ctxMain.connectionString = connectionStringMain;

                // With no tenant databases, nothing is logged beyond this point and the method
                // returns without touching any tenant.
                if (ctxMain.Databases.Count() > 0)
                {
                    // loop through active tenant databases
                    DebugFlowster.WriteInfo(call, $"tenant databases count: {ctxMain.Databases.Count()}");

                    string connectionStringTenant = string.Empty;
                    foreach (Database database in ctxMain.Databases)
                    {
                        using (InstallerFlowsterTenantContext ctxTenant = new InstallerFlowsterTenantContext())
                        {
                            string datasource = string.Empty;
                            // ServerName is preferred over ServerIp, and the instance suffix is
                            // added only when SqlInstance is set and not "0".
                            if (!string.IsNullOrEmpty(database.ServerName) && database.ServerName != "0")
                            {
                                if (!string.IsNullOrEmpty(database.SqlInstance) && database.SqlInstance != "0")
                                {
                                    datasource = $"{database.ServerName}\\{database.SqlInstance}";
                                }
                                else
                                {
                                    datasource = $"{database.ServerName}";
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(database.SqlInstance) && database.SqlInstance != "0")
                                {
                                    datasource = $"{database.ServerIp}\\{database.SqlInstance}";
                                }
                                else
                                {
                                    datasource = $"{database.ServerIp}";
                                }
                            }

                            // An empty or "0" SQLAuthUser selects integrated security. Otherwise
                            // the stored password is decrypted with WithAES, outside the try
                            // below.
                            if (string.IsNullOrEmpty(database.SQLAuthUser) || database.SQLAuthUser == "0")
                                connectionStringTenant = String.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true"
                                    , datasource
                                    , database.DbName);
                            else
                                connectionStringTenant = $"Data Source={datasource};Initial Catalog={database.DbName};User Id={database.SQLAuthUser};Password={RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(database.SqlAuthPassword, ProtStrings.GetString(ProtStrings.lsb))};MultipleActiveResultSets=true";

                            try
                            {
                                ctxTenant.connectionString = connectionStringTenant;

                                DebugFlowster.WriteInfo(call, $"[in tenants foreach] {ctxTenant.Database.ProviderName}");

                                DebugFlowster.WriteInfo(call, $"connected to tenant database {database.DbName}");

                                // Counts rows given a status in this tenant. It is reported only
                                // through the log after saving.
                                var recCounter = 0;
                                // Every row is visited without a filter, so rows that already have
                                // a status are reassigned whenever their text matches.
                                foreach (RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfLog wflog in ctxTenant.WfLog)
                                {
                                    // A null Data does not match the type pattern string s, so
                                    // such rows fall to default untouched. For other rows,
                                    // trailing periods are trimmed and the text is lowered before
                                    // the suffix test.
                                    switch (wflog.Data)
                                    {
                                        // Cases are tested in order and the first match wins. For
                                        // example, "Request for approval denied." becomes "request
                                        // for approval denied" and ends with " denied", so it
                                        // becomes Denied even though it also mentions approval.
                                        case string s when wflog.Data.TrimEnd('.').ToLower().EndsWith(" denied"):
                                            wflog.WorkflowStatusId = RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums.WorkflowStateEnum.Denied;
                                            recCounter++;
                                            break;
                                        case string s when wflog.Data.TrimEnd('.').ToLower().EndsWith(" terminated"):
                                            wflog.WorkflowStatusId = RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums.WorkflowStateEnum.Terminated;
                                            recCounter++;
                                            break;
                                        case string s when wflog.Data.TrimEnd('.').ToLower().EndsWith(" expired"):
                                            wflog.WorkflowStatusId = RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums.WorkflowStateEnum.Expired;
                                            recCounter++;
                                            break;
                                        case string s when wflog.Data.TrimEnd('.').ToLower().EndsWith(" exception"):
                                            wflog.WorkflowStatusId = RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums.WorkflowStateEnum.UnhandledException;
                                            recCounter++;
                                            break;
                                        case string s when wflog.Data.TrimEnd('.').ToLower().EndsWith(" aborted"):
                                            wflog.WorkflowStatusId = RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums.WorkflowStateEnum.Aborted;
                                            recCounter++;
                                            break;
                                        case string s when wflog.Data.TrimEnd('.').ToLower().EndsWith(" completed"):
                                            wflog.WorkflowStatusId = RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums.WorkflowStateEnum.Completed;
                                            recCounter++;
                                            break;
                                        // "Workflow started." trims to "workflow started" and
                                        // becomes Started. The leading space in each suffix means
                                        // a Data value made of the single word "started" matches
                                        // nothing.
                                        case string s when wflog.Data.TrimEnd('.').ToLower().EndsWith(" started"):
                                            wflog.WorkflowStatusId = RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums.WorkflowStateEnum.Started;
                                            recCounter++;
                                            break;
                                        // Only text whose last word is approval, such as "Waiting
                                        // for approval", becomes WaitingForApproval.
                                        case string s when wflog.Data.TrimEnd('.').ToLower().EndsWith(" approval"):
                                            wflog.WorkflowStatusId = RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums.WorkflowStateEnum.WaitingForApproval;
                                            recCounter++;
                                            break;
                                        case string s when wflog.Data.TrimEnd('.').ToLower().EndsWith(" error"):
                                            wflog.WorkflowStatusId = RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums.WorkflowStateEnum.RuntimeError;
                                            recCounter++;
                                            break;
                                        // Rows with no matching suffix keep their current
                                        // WorkflowStatusId.
                                        default:
                                            break;
                                    }
                                }

                                // Writes all status changes for this tenant at once, after the
                                // enumeration has finished.
                                ctxTenant.SaveChanges();
                                DebugFlowster.WriteInfo(call, $"updated {recCounter} WF_Log entries");

                            }
                            catch (Exception ex)
                            {
                                // A failure while reading or saving one tenant's WfLog is logged,
                                // and the next tenant is still processed.
                                DebugFlowster.WriteException(ex, call, $"Failed to update WF_Log.WorkflowStatusId");
                            }
                        }
                    }
                }
            }

            return counter;
        }
    }
}
