/*
 * Seeds a tenant database with the rows an execution agent needs. It builds a SQL Server
 * connection string from the tenant parameters, then, through one context, makes sure a runtime
 * group, that group's security-group mapping and a runtime binding for this machine exist, adding
 * each only when no matching row is found. The steps must run in this order because the mapping
 * and the binding both look up the Id of the group that the first step saves. Each step has its
 * own try/catch that logs and carries on, so one failed step does not stop the next.
 */
using System;
using System.Linq;
using System.Reflection;

using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
#pragma warning disable //- just to suppress warnings for Code Analysis

namespace ELVONEX.DataAccess
{
  public partial class Operations
  {
    /// <summary>
    /// Insert First Migration InitialMigration.
    /// </summary>
    public static void DatabaseInsert_Tenant_InitialMigration_ExecutionAgent(
      string tenantServer,
      string tenantInstance,
      string tenantDatabaseName,
      string tenantAuthentication,
      string tenantUser,
      string tenantPassword,
      string executionGroupName,
      string executionAgentEndpoint,
      string localHostname,
      string localIp)
    {
      // Class-qualified method name, used as the source of every log message below.
      MethodBase methodInfo = MethodInfo.GetCurrentMethod();
      string currentClassMethod = $"{methodInfo.DeclaringType}.{methodInfo.Name}";
      using (var localContext = new ELVONEX.DataAccess.InstallerFlowsterTenantContext())
      {
        string strConnectionStringTenant = string.Empty;
        // Only the exact lowercase "windows" selects integrated security; any other value,
        // including null or "Windows", falls through to user id and password.
        if (tenantAuthentication == "windows")
        {
          // Null, empty or "0" means the default instance; otherwise the instance is appended,
          // e.g. server "db1" and instance "SQL2" give "db1\SQL2".
          if (string.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
          {
            //--unnamed instance
            strConnectionStringTenant = $"Data Source={tenantServer};Initial Catalog={tenantDatabaseName};" +
              $"Integrated Security=true;MultipleActiveResultSets=true";
          }
          else
          {
            //--named instance
            strConnectionStringTenant = $"Data Source={tenantServer}\\{tenantInstance};Initial Catalog={tenantDatabaseName};" +
              $"Integrated Security=true;MultipleActiveResultSets=true";
          }
        }
        else
        {
          if (string.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
          {
            //--unnamed instance
            strConnectionStringTenant = $"Data Source={tenantServer};Initial Catalog={tenantDatabaseName};" +
              $"User Id={tenantUser};Password={tenantPassword};MultipleActiveResultSets=true";
          }
          else
          {
            //--named instance
            strConnectionStringTenant = $"Data Source={tenantServer}\\{tenantInstance};Initial Catalog={tenantDatabaseName};" +
              $"User Id={tenantUser};Password={tenantPassword};MultipleActiveResultSets=true";
          }
        }
        // Must be assigned before the first query, since every step below reads through this
        // context.
        localContext.connectionString = strConnectionStringTenant;
        try
        {
          RenviRio.DebugFlowster.WriteInfo(currentClassMethod, $"trying to add Runtime_Group entry");
          try
          {
            //--Runtime_Group
            var toInsert_RuntimeGroup = new RuntimeGroup
            {
              GroupName = executionGroupName //-- def name for flowster-execution-group
            };

            // The match ignores case, because both sides are lowercased; a stored row with a null
            // GroupName would throw and be caught below.
            bool found = false;
            //--Runtime_Group prebuild runtime
            foreach (var iLocalEntry in localContext.RuntimeGroup)
            {
              if (iLocalEntry.GroupName.ToLower() == executionGroupName.ToLower())
              {
                found = true;
              }
            }
            if (!found)
            {
              //--since did not match, insert
              localContext.RuntimeGroup.Add(toInsert_RuntimeGroup);
              // Saved at once so that the group's Id can be queried by the mapping and binding
              // steps.
              localContext.SaveChanges();
            }
          }
          catch (Exception ex)
          {
            // The failure is only logged; later steps still run, and if the group is absent their
            // FirstOrDefault lookup of its Id yields 0.
            RenviRio.DebugFlowster.WriteException(ex, currentClassMethod, $"failed to insert dbo.Runtime_Group dbEntries to {tenantDatabaseName}");
          }

          RenviRio.DebugFlowster.WriteInfo(currentClassMethod, $"trying to add Runtime_Group_Security_Group_Mapping entry");
          try
          {
            //--Runtime_Group_Security_Group_Mapping
            var toInsert_RuntimeGroupSecurityGroupMapping = new RuntimeGroupSecurityGroupMapping
            {
              //--idRuntimeGroup - flowsterexecuter group id
              IdSecurityGroup = 1, //--id is always 1
              IdRuntimeGroup = (
                from arr in localContext.RuntimeGroup
                where arr.GroupName.ToLower() == executionGroupName.ToLower()
                select arr.Id
              ).FirstOrDefault()
            };

            bool found = false;
            //--RuntimeGroupSecurityGroupMapping prebuild runtime
            foreach(var iLocalEntry in localContext.RuntimeGroupSecurityGroupMapping)
            {
              // Duplicates are judged by group Id alone, so any existing mapping for this group,
              // whatever its security group, counts as present.
              if(iLocalEntry.IdRuntimeGroup == toInsert_RuntimeGroupSecurityGroupMapping.IdRuntimeGroup)
              {
                found = true;
              }
            }
            if(!found)
            {
              //--since did not match, insert
              localContext.RuntimeGroupSecurityGroupMapping.Add(toInsert_RuntimeGroupSecurityGroupMapping);
              localContext.SaveChanges();
            }
          }
          catch (Exception ex)
          {
            RenviRio.DebugFlowster.WriteException(ex, currentClassMethod, $"failed to insert dbo.Runtime_Group_Security_Group_Mapping dbEntries to {tenantDatabaseName}");
          }

          // Stays -1 unless an existing binding matches this machine.
          int selectedRuntimeBindingId = -1;
          RenviRio.DebugFlowster.WriteInfo(currentClassMethod, $"trying to add Runtime_Binding entry");
          try
          {
            //--Runtime_Binding
            var toInsert_RuntimeBinding = new RuntimeBinding
            {
              Endpoint = executionAgentEndpoint,
              IdRuntimeGroup = (
                from arr in localContext.RuntimeGroup
                where arr.GroupName.ToLower() == executionGroupName.ToLower()
                select arr.Id
                ).FirstOrDefault(),
              IdRuntimeType = 1 //--RuntimeType is always 1
            };

            bool found = false;
            //--RuntimeBinding prebuild runtime
            foreach (var iLocalEntry in localContext.RuntimeBinding)
            {
              // Each stored endpoint is reduced by ParseEndpointToHostnameOrIP, and the result is
              // compared with the local hostname, ignoring case, or with the local IP exactly.
              string localIpParsed = ParseEndpointToHostnameOrIP(iLocalEntry.Endpoint);

              if (localIpParsed.ToLower() == localHostname.ToLower() ||
                  localIpParsed == localIp
                  )
              {
                found = true;
                selectedRuntimeBindingId = iLocalEntry.Id;
                // The first matching binding wins, and its Id is kept for the update below.
                break;
              }
            }
            if (!found)
            {
              //--since did not match, insert
              localContext.RuntimeBinding.Add(toInsert_RuntimeBinding);
              localContext.SaveChanges();
            }
            else
            {
              //--only update endpoint
              var updateLocalEntry = (
                from arr in localContext.RuntimeBinding
                where arr.Id == selectedRuntimeBindingId
                select arr).FirstOrDefault();
              // Only the endpoint is overwritten on the matched row; its group and runtime type
              // keep their stored values.
              updateLocalEntry.Endpoint = executionAgentEndpoint;
              localContext.SaveChanges();
            }          
          }
          catch (Exception ex)
          {
            RenviRio.DebugFlowster.WriteException(ex, currentClassMethod, $"failed to insert dbo.Runtime_Binding dbEntries to {tenantDatabaseName}");
          }
        }
        catch (Exception ex)
        {
          // Catches only what escapes the three inner handlers, such as a failure in the logging
          // calls between them.
          RenviRio.DebugFlowster.WriteException(ex, currentClassMethod, $"failed to insert dbEntries to {tenantDatabaseName} -- inner");
        }
      }
    }
  }
}

#pragma warning restore
