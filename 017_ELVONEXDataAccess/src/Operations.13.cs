/*
 * Runs maintenance updates against a main database and, for two of the three methods, against
 * every tenant database that the main database lists. Each method builds the main connection
 * string from its parameters in the same way and assigns it to a fresh main context before
 * querying it. The two tenant methods read the tenant rows from the main database and build each
 * tenant's connection string from that row. They then open a separate tenant context per row,
 * apply their change and save it. A failure in one tenant is logged and the loop moves on to the
 * next tenant. The remaining method deletes main-database users that no tenant mapping references.
 */
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Helpers.Cryptography;
using RenviRio;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Internal;

namespace ELVONEX.DataAccess
{
    public partial class Operations
    {
        public static int UpdateScheduleParametersTable(string mainServer, string mainInstance, string mainDatabaseName, string mainAuthentication, string mainUser, string mainPassword)
        {
            // Reflection supplies the declaring type and method name, so every log entry from this
            // method is prefixed with "Type.Method".
            var MethodName = MethodBase.GetCurrentMethod();
            var logDetails = string.Format("{0}.{1}", MethodName.DeclaringType, MethodName.Name);

            var retval = 0;

            using (var mainDbContext = new InstallerFlowsterMainContext())
            {
                // An authentication value of "windows" selects integrated security; any other
                // value, including null, uses a SQL login with mainUser and mainPassword. An empty
                // or "0" instance means the server's default instance; otherwise server and
                // instance are joined with a backslash, e.g. "srv" and "inst" give "Data
                // Source=srv\inst".
                var mainConnectionString = string.Empty;
                if (mainAuthentication == "windows")
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        mainConnectionString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true", mainServer, mainDatabaseName);
                    }
                    else
                    {
                        mainConnectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};Integrated Security=true;MultipleActiveResultSets=true", mainServer, mainInstance, mainDatabaseName);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        mainConnectionString = string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true", mainServer, mainDatabaseName, mainUser, mainPassword);
                    }
                    else
                    {
                        mainConnectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};User Id={3};Password={4};MultipleActiveResultSets=true", mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
                    }
                }
                // Assigned before the first query on Databases, so every query below runs against
                // the database described by the string just built.
                mainDbContext.connectionString = mainConnectionString;

                // Count() and the later foreach each query Databases again. An empty table skips
                // the whole tenant loop.
                if (mainDbContext.Databases.Count() > 0)
                {
                    DebugFlowster.WriteInfo(logDetails, string.Format("tenant databases count: {0}", mainDbContext.Databases.Count()));
                    // The main context keeps reading Databases while the body runs other queries.
                    // MultipleActiveResultSets=true in both connection strings allows several open
                    // readers on one connection. A new tenant context is created and disposed for
                    // each row.
                    foreach (var tenantDatabase in mainDbContext.Databases)
                    {
                        using (var tenantDbContext = new InstallerFlowsterTenantContext())
                        {
                            var tenantDatabaseConnectionString = string.Empty;
                            var tenantDatabaseServer = string.Empty;
                            // ServerName is used when it is non-empty and not "0"; otherwise
                            // ServerIp is used. In either case SqlInstance is appended after a
                            // backslash only when it is set and not "0". For example, ServerName
                            // "db1" with SqlInstance "0" gives "db1", and with SqlInstance "inst"
                            // gives "db1\inst".
                            if (!string.IsNullOrEmpty(tenantDatabase.ServerName) && tenantDatabase.ServerName != "0")
                            {
                                if (!string.IsNullOrEmpty(tenantDatabase.SqlInstance) && tenantDatabase.SqlInstance != "0")
                                {
                                    tenantDatabaseServer = tenantDatabase.ServerName + "\\" + tenantDatabase.SqlInstance;
                                }
                                else
                                {
                                    tenantDatabaseServer = tenantDatabase.ServerName;
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(tenantDatabase.SqlInstance) && tenantDatabase.SqlInstance != "0")
                                {
                                    tenantDatabaseServer = tenantDatabase.ServerIp + "\\" + tenantDatabase.SqlInstance;
                                }
                                else
                                {
                                    tenantDatabaseServer = tenantDatabase.ServerIp;
                                }
                            }

                            // An empty or "0" SQLAuthUser means integrated security for this
                            // tenant. Otherwise the stored SqlAuthPassword is passed through
                            // Decrypt.WithAES before it goes into the string.
                            if (string.IsNullOrEmpty(tenantDatabase.SQLAuthUser) || tenantDatabase.SQLAuthUser == "0")
                            {
                                tenantDatabaseConnectionString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true", tenantDatabaseServer, tenantDatabase.DbName);
                            }
                            else
                            {
                                tenantDatabaseConnectionString = string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true", tenantDatabaseServer, tenantDatabase.DbName, tenantDatabase.SQLAuthUser, Decrypt.WithAES(tenantDatabase.SqlAuthPassword, ProtStrings.GetString(ProtStrings.lsb)));
                            }

                            // The try covers only this tenant. An exception is logged and the
                            // foreach continues with the next tenant, and changes from an earlier
                            // SaveChanges for this tenant stay saved.
                            try
                            {
                                tenantDbContext.connectionString = tenantDatabaseConnectionString;
                                DebugFlowster.WriteInfo(logDetails, "[in tenants foreach] " + tenantDbContext.Database.ProviderName);

                                // Removes schedule parameters whose IdScheduled matches no
                                // WfSchedule Id. Saving here, before the loop below, means the
                                // loop's fresh query returns only parameters that still belong to
                                // a schedule.
                                tenantDbContext.ScheduleParameters.RemoveRange(tenantDbContext.ScheduleParameters.Where(x => !tenantDbContext.WfSchedule.Select(y => y.Id).Contains(x.IdScheduled)));
                                tenantDbContext.SaveChanges();

                                foreach (ScheduleParameters scheduleParameterEntry in tenantDbContext.ScheduleParameters)
                                {
                                    // The schedule's IdWfTimestamp selects the workflow parameters
                                    // to compare against. FirstOrDefault yields the default value
                                    // if no schedule row is found.
                                    var timestampId = tenantDbContext.WfSchedule.Where(x => x.Id == scheduleParameterEntry.IdScheduled).Select(x => x.IdWfTimestamp).FirstOrDefault();
                                    var wfTimestampParameters = tenantDbContext.WfParameter.Where(x => x.IdWfTimestamp == timestampId);

                                    foreach (WfParameter wfTimestampParameter in wfTimestampParameters)
                                    {
                                        // The case-insensitive comparison turns a parameter stored
                                        // under its display name into the workflow parameter's
                                        // Name. For example, Name "Start Date" matching
                                        // DisplayName "start date" whose Name is "StartDate"
                                        // becomes "StartDate". Only the first match is applied,
                                        // and with no match the name is left as it is. A null
                                        // DisplayName or Name throws, which the catch logs, and no
                                        // renames for that tenant are saved.
                                        if (wfTimestampParameter.DisplayName.ToLower() == scheduleParameterEntry.Name.ToLower())
                                        {
                                            scheduleParameterEntry.Name = wfTimestampParameter.Name;
                                            break;
                                        }
                                    }
                                }

                                // All renames for the tenant are written together in this single
                                // call.
                                tenantDbContext.SaveChanges();
                            }
                            catch (Exception ex)
                            {
                                DebugFlowster.WriteException(ex, logDetails, "Failed to update WF_Log.WorkflowStatusId");
                            }
                        }
                    }
                }
            }

            return retval;
        }

        public static int CleanupMainDbUnmappedUsers(string mainServer, string mainInstance, string mainDatabaseName, string mainAuthentication, string mainUser, string mainPassword)
        {
            var MethodName = MethodBase.GetCurrentMethod();
            var logDetails = string.Format("{0}.{1}", MethodName.DeclaringType, MethodName.Name);

            var retval = 0;

            // The try wraps the whole method, so a connection, query or save failure is logged
            // instead of thrown.
            try
            {
                using (var mainDbContext = new InstallerFlowsterMainContext())
                {
                    // Same connection string rules as in UpdateScheduleParametersTable: "windows"
                    // selects integrated security, and an empty or "0" instance means the default
                    // instance.
                    var mainConnectionString = string.Empty;
                    if (mainAuthentication == "windows")
                    {
                        if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                        {
                            mainConnectionString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true", mainServer, mainDatabaseName);
                        }
                        else
                        {
                            mainConnectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};Integrated Security=true;MultipleActiveResultSets=true", mainServer, mainInstance, mainDatabaseName);
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                        {
                            mainConnectionString = string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true", mainServer, mainDatabaseName, mainUser, mainPassword);
                        }
                        else
                        {
                            mainConnectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};User Id={3};Password={4};MultipleActiveResultSets=true", mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
                        }
                    }
                    mainDbContext.connectionString = mainConnectionString;

                    // Collects "Domain\SamAccount" labels of removed users, only for the log line
                    // below.
                    var unmappedUsers = new List<String>();

                    // For each user, every IdUser in MappingTenantUser is loaded again. A user
                    // whose Id is absent from that list belongs to no tenant and is marked for
                    // deletion. MultipleActiveResultSets lets that inner query run while the User
                    // reader is still open.
                    foreach (User user in mainDbContext.User)
                    {
                        var list = mainDbContext.MappingTenantUser.Select(x => x.IdUser).ToList();
                        if (!list.Contains(user.Id))
                        {
                            mainDbContext.User.Remove(user);
                            unmappedUsers.Add(user.Domain + "\\" + user.SamAccount);
                        }
                    }
                    // Labels are joined with " ," as the separator. With no unmapped users the
                    // message ends with nothing after the colon.
                    DebugFlowster.WriteInfo(logDetails, "Users unmapped to tenants in the Flowster Main database (removed): " + String.Join(" ,", unmappedUsers.ToArray()));
                    // The return value is the number of users marked for deletion.
                    retval = unmappedUsers.Count();

                    // The deletions reach the database only here, after the log line has been
                    // written.
                    mainDbContext.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // When an inner exception is present it is logged in place of the outer one.
                DebugFlowster.WriteException(ex.InnerException != null ? ex.InnerException : ex, logDetails, "failed to cleanup user entry");
            }

            return retval;
        }

        public static int UpdateActivityApprovalDetailSetActivityType(string mainServer, string mainInstance, string mainDatabaseName, string mainAuthentication, string mainUser, string mainPassword)
        {
            var MethodName = MethodBase.GetCurrentMethod();
            var logDetails = string.Format("{0}.{1}", MethodName.DeclaringType, MethodName.Name);

            var retval = 0;

            // Same connection string rules as in UpdateScheduleParametersTable: "windows" selects
            // integrated security, and an empty or "0" instance means the default instance.
            using (var mainDbContext = new InstallerFlowsterMainContext())
            {
                var mainConnectionString = string.Empty;
                if (mainAuthentication == "windows")
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        mainConnectionString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true", mainServer, mainDatabaseName);
                    }
                    else
                    {
                        mainConnectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};Integrated Security=true;MultipleActiveResultSets=true", mainServer, mainInstance, mainDatabaseName);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        mainConnectionString = string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true", mainServer, mainDatabaseName, mainUser, mainPassword);
                    }
                    else
                    {
                        mainConnectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};User Id={3};Password={4};MultipleActiveResultSets=true", mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
                    }
                }
                mainDbContext.connectionString = mainConnectionString;

                // Same tenant loop as in UpdateScheduleParametersTable. Each tenant row gets its
                // own context and its own try, so one failing tenant does not stop the others.
                if (mainDbContext.Databases.Count() > 0)
                {
                    DebugFlowster.WriteInfo(logDetails, string.Format("tenant databases count: {0}", mainDbContext.Databases.Count()));
                    foreach (var tenantDatabase in mainDbContext.Databases)
                    {
                        using (var tenantDbContext = new InstallerFlowsterTenantContext())
                        {
                            var tenantDatabaseConnectionString = string.Empty;
                            var tenantDatabaseServer = string.Empty;
                            // Server choice: ServerName when set and not "0", otherwise ServerIp,
                            // with SqlInstance appended after a backslash when set and not "0".
                            if (!string.IsNullOrEmpty(tenantDatabase.ServerName) && tenantDatabase.ServerName != "0")
                            {
                                if (!string.IsNullOrEmpty(tenantDatabase.SqlInstance) && tenantDatabase.SqlInstance != "0")
                                {
                                    tenantDatabaseServer = tenantDatabase.ServerName + "\\" + tenantDatabase.SqlInstance;
                                }
                                else
                                {
                                    tenantDatabaseServer = tenantDatabase.ServerName;
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(tenantDatabase.SqlInstance) && tenantDatabase.SqlInstance != "0")
                                {
                                    tenantDatabaseServer = tenantDatabase.ServerIp + "\\" + tenantDatabase.SqlInstance;
                                }
                                else
                                {
                                    tenantDatabaseServer = tenantDatabase.ServerIp;
                                }
                            }

                            // An empty or "0" SQLAuthUser selects integrated security; otherwise
                            // the decrypted stored password is used.
                            if (string.IsNullOrEmpty(tenantDatabase.SQLAuthUser) || tenantDatabase.SQLAuthUser == "0")
                            {
                                tenantDatabaseConnectionString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true", tenantDatabaseServer, tenantDatabase.DbName);
                            }
                            else
                            {
                                tenantDatabaseConnectionString = string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true", tenantDatabaseServer, tenantDatabase.DbName, tenantDatabase.SQLAuthUser, Decrypt.WithAES(tenantDatabase.SqlAuthPassword, ProtStrings.GetString(ProtStrings.lsb)));
                            }

                            try
                            {
                                tenantDbContext.connectionString = tenantDatabaseConnectionString;
                                DebugFlowster.WriteInfo(logDetails, "[in tenants foreach] " + tenantDbContext.Database.ProviderName);
                                // ActivityType is derived from which of IdRole and
                                // IdActivityApprovalRole are set. Only IdRole gives SpecificRole,
                                // only IdActivityApprovalRole gives Approval, and neither gives
                                // SpecificUser. The three conditions exclude each other, so each
                                // row receives at most one assignment. A row with both ids set
                                // matches none and keeps its current ActivityType.
                                foreach (ActivityApprovalDetail activityApprovalDetail in tenantDbContext.ActivityApprovalDetail)
                                {
                                    if (activityApprovalDetail.IdRole != null && activityApprovalDetail.IdActivityApprovalRole == null)
                                    {
                                        activityApprovalDetail.ActivityType = ActivityType.SpecificRole;
                                    }
                                    if (activityApprovalDetail.IdRole == null && activityApprovalDetail.IdActivityApprovalRole != null)
                                    {
                                        activityApprovalDetail.ActivityType = ActivityType.Approval;
                                    }
                                    if (activityApprovalDetail.IdRole == null && activityApprovalDetail.IdActivityApprovalRole == null)
                                    {
                                        activityApprovalDetail.ActivityType = ActivityType.SpecificUser;
                                    }
                                }

                                // All ActivityType changes for this tenant are saved in one call.
                                // A failure here is logged and the next tenant is still processed.
                                tenantDbContext.SaveChanges();
                            }
                            catch (Exception ex)
                            {
                                DebugFlowster.WriteException(ex, logDetails, "Failed to update Activity_Approval_Detail.ActivityType");
                            }
                        }
                    }
                }
            }

            return retval;
        }
    }
}
