/*
 * Replaces the stored parameters of one workflow timestamp with new copies built from a list of
 * parameter DTOs. The existing WfParameter rows for the first item's timestamp are marked for
 * removal. Each DTO is then turned into a new entity: its parameter group is found or created by
 * name, its dependency names become stored ids, and it is saved to obtain an id. Config rows,
 * custom values and a typed data source chosen by DataSourceType are then attached to it. All work
 * goes through the shared _flowsterContext with several saves per item, so item order matters and
 * rows already saved stay saved if a later step throws. Any exception is logged through
 * _loggingService and rethrown.
 */
namespace RALVIDOR.Flowster.ParametersManagementService
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using CompatibilityManagementService.Interfaces;
    using DAL.DtoLibrary.Contexts;
    using DAL.DtoLibrary.Database;
    using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
    using RALVIDOR.Flowster.LoggingService.Interfaces;
    using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
    using RALVIDOR.Flowster.UserManagementService.Interfaces;
    using Microsoft.EntityFrameworkCore;
    using Newtonsoft.Json;
    using RestApi.Infrastructure.Models.Workflow;
    using RestApi.Infrastructure.Enums;
    using Jint.Native.Function;
    using System.Linq.Expressions;

    public partial class ParametersManagementService : IParametersManagementService
    {
        /// <summary>
        /// Returns false for an empty list and true once every item has been saved; failures are
        /// not turned into false but are logged and rethrown from the catch block.
        /// </summary>
        public async Task<bool> CopyParameters(List<WorkflowParameterDto> parameters)
        {
            try
            {
                // Only the first item decides which timestamp is cleared; rows belonging to
                // timestamps of other items in the list are left in place.
                var firstParam = parameters.FirstOrDefault();
                // An empty list returns before any query or change is made.
                if (firstParam == null)
                {
                    return false;
                }

                // Loads the existing rows so they can be passed to RemoveRange, which needs
                // tracked entities.
                var wfParamettersToRemove = await _flowsterContext.WfParameter
                    .Where(a => a.IdWfTimestamp == firstParam.IdWfTimestamp)
                    .ToListAsync();

                // This only marks the rows as deleted; they leave the database at the first
                // SaveChangesAsync inside the loop, together with whatever that save also writes.
                _flowsterContext.WfParameter.RemoveRange(wfParamettersToRemove);

                foreach (var parameter in parameters)
                {
                    var parameters1 = await _flowsterContext.WfParameter.ToListAsync();

                    // A fresh entity is built instead of reusing the DTO's id, so the database
                    // assigns a new Id on insert.
                    var paramToEdit = new WfParameter();

                    paramToEdit.IdWfTimestamp = parameter.IdWfTimestamp;
                    paramToEdit.IdCustomControlType = (int)parameter.ControlTypeID;
                    paramToEdit.Name = parameter.Name;
                    paramToEdit.DisplayName = parameter.DisplayName;
                    // A null default stays null; any other value is stored as its ToString text.
                    paramToEdit.DefaultValue = parameter.DefaultValue?.ToString();
                    paramToEdit.Description = parameter.Description;
                    paramToEdit.Type = parameter.Type;
                    paramToEdit.IsOptional = parameter.IsOptional;
                    paramToEdit.IsPassword = parameter.IsPassword;
                    paramToEdit.IsVirtual = parameter.IsVirtual;
                    paramToEdit.Adusprop = parameter.Adusprop;
                    paramToEdit.Adfilter = parameter.Adfilter;
                    paramToEdit.Ldap = parameter.Ldap;
                    paramToEdit.MaxDateValue = parameter.MaxDateValue;
                    paramToEdit.MinDateValue = parameter.MinDateValue;
                    paramToEdit.Today = parameter.Today;


                    // Stays null when the DTO has no group or when no group with that id exists,
                    // so the copy is then stored without a group.
                    int? idParamGrp = null;
                    if (parameter.IdWfParameterGroup != null)
                    {
                        // The source group is read by id only to take its name, description, icon
                        // and order into the target timestamp.
                        var paramGrpToClone = await _flowsterContext.WfParameterGroup.FirstOrDefaultAsync(x => x.Id == parameter.IdWfParameterGroup);
                        if (paramGrpToClone != null)
                        {
                            // Target groups are matched by timestamp and name, so several
                            // parameters that point at the same source group share one copied
                            // group, and a group already present under that name is reused rather
                            // than duplicated.
                            var wfParamGrpToEdit = await _flowsterContext.WfParameterGroup.FirstOrDefaultAsync(x => x.IdWfTimestamp == paramToEdit.IdWfTimestamp && x.Name == paramGrpToClone.Name);
                            if (wfParamGrpToEdit == null)
                            {
                                _flowsterContext.WfParameterGroup.Add(new WfParameterGroup()
                                {
                                    IdWfTimestamp = paramToEdit.IdWfTimestamp,
                                    Description = paramGrpToClone.Description,
                                    Icon = paramGrpToClone.Icon,
                                    Name = paramGrpToClone.Name,
                                    OrderIndex = paramGrpToClone.OrderIndex
                                });
                                // Saved immediately so the new group receives its database id,
                                // which the next query reads back by the same timestamp and name.
                                await _flowsterContext.SaveChangesAsync();
                                
                                var paramGrp = await _flowsterContext.WfParameterGroup.FirstOrDefaultAsync(x => x.IdWfTimestamp == paramToEdit.IdWfTimestamp && x.Name == paramGrpToClone.Name);
                                idParamGrp = paramGrp.Id;
                            }
                            else
                            {
                                idParamGrp = wfParamGrpToEdit.Id;
                            }
                            
                        }
                    }

                    paramToEdit.IdWfParameterGroup = idParamGrp;

                    // Each DependsOn entry's Value is treated as a parameter name and looked up
                    // among rows of the same timestamp in the database.
                    string newDependencies = string.Empty;
                    List<int> newDependenciesIds = new List<int>();
                    // Because each item is saved before the next one begins, an item can resolve
                    // dependencies on items listed before it; a name with no stored match is
                    // dropped without error.
                    foreach (var depId in parameter.DependsOn)
                    {
                        var dependency = await _flowsterContext.WfParameter.FirstOrDefaultAsync(a => a.Name == depId.Value && a.IdWfTimestamp == parameter.IdWfTimestamp);
                        if (dependency != null)
                        {
                            newDependenciesIds.Add(dependency.Id);
                        }
                    }

                    // For example, resolved ids 12 and 15 give "12;15", and no resolved dependency
                    // gives an empty string.
                    newDependencies = string.Join(";", newDependenciesIds);
                    paramToEdit.DependsOn = newDependencies;

                    paramToEdit.DataSourceType = (int)parameter.DataSourceType;
                    paramToEdit.OrderIndex = parameter.OrderIndex;

                    // Empty collections are set so config, value and data source rows can be added
                    // below and written by the final save of this item.
                    paramToEdit.WfParameterConfig = new List<WfParameterConfig>();
                    paramToEdit.WfParameterValue = new List<WfParameterValue>();

                    _flowsterContext.WfParameter.Add(paramToEdit);

                    // This save gives paramToEdit its database Id, which the config, value and
                    // data source rows below copy into their own foreign key fields.
                    await _flowsterContext.SaveChangesAsync();

                    // Config and custom value rows are attached through the tracked navigation
                    // collections and inserted by the save at the end of the iteration.
                    foreach (var addConfig in parameter.Config)
                    {
                        paramToEdit.WfParameterConfig.Add(new WfParameterConfig()
                        {
                            IdWfParameter = paramToEdit.Id,
                            Name = addConfig.Name,
                            Value = addConfig.Value
                        });
                    }

                    foreach (var addCustomValue in parameter.CustomValue)
                    {
                        paramToEdit.WfParameterValue.Add(new WfParameterValue()
                        {
                            DisplayValue = addCustomValue.DisplayValue,
                            Value = addCustomValue.Value,
                            IdWfParameter = paramToEdit.Id
                        });
                    }

                    // Each data source branch casts DataSource to List<object>, deserializes every
                    // element from its ToString text into the matching entity type, and rebuilds
                    // it with its parameter foreign key set to the new Id. The typed list is then
                    // written back into the DTO's DataSource. A DataSource that is not a
                    // List<object> makes the cast throw, which reaches the catch block.
                    switch (parameter.DataSourceType)
                    {
                        // No external source: the parameter gets an empty SQL data source
                        // collection.
                        case DataSourceTypeEnum.None:
                            paramToEdit.WfParameterSqlDataSource = new List<WfParameterSqlDataSource>();
                            break;
                        case DataSourceTypeEnum.SQL:

                            // Only the listed fields are copied into the new entity, so the
                            // deserialized object's own key is not carried over and the database
                            // assigns a new one.
                            parameter.DataSource = ((List<object>)parameter.DataSource).Select(d =>
                              {
                                  var objSqlParamDs = JsonConvert.DeserializeObject<WfParameterSqlDataSource>(d.ToString());

                                  return new WfParameterSqlDataSource()
                                  {
                                      IdControlType = objSqlParamDs.IdControlType,
                                      IdDataSourceType = objSqlParamDs.IdDataSourceType,
                                      IdWorkflowParameter = paramToEdit.Id,
                                      DataSourceType = objSqlParamDs.DataSourceType,
                                      Command = objSqlParamDs.Command,
                                      ConnectionString = objSqlParamDs.ConnectionString,
                                      CustomControlType = objSqlParamDs.CustomControlType
                                  };
                              }).ToList<object>();



                            paramToEdit.WfParameterSqlDataSource = new List<WfParameterSqlDataSource>();
                            // Only the first SQL source is kept; an empty list makes First throw,
                            // which reaches the catch block.
                            paramToEdit.WfParameterSqlDataSource.Add((WfParameterSqlDataSource)((List<object>)parameter.DataSource).First());
                            break;
                        case DataSourceTypeEnum.AD:

                            // AD sources are converted the same way, but unlike SQL every
                            // converted element is kept.
                            parameter.DataSource = ((List<object>)parameter.DataSource).Select(d =>
                              {
                                  var objAdParamDs = JsonConvert.DeserializeObject<WfParameterAdDataSource>(d.ToString());

                                  return new WfParameterAdDataSource()
                                  {
                                      AdobjectType = objAdParamDs.AdobjectType,
                                      CustomControlType = objAdParamDs.CustomControlType,
                                      DataSourceType = objAdParamDs.DataSourceType,
                                      Filter = objAdParamDs.Filter,
                                      IdControlType = objAdParamDs.IdControlType,
                                      IdDataSourceType = objAdParamDs.IdDataSourceType,
                                      IdWfParameter = paramToEdit.Id,
                                      IsDefault = objAdParamDs.IsDefault,
                                      Ldap = objAdParamDs.Ldap,
                                      LdapDisplayName = objAdParamDs.LdapDisplayName
                                  };
                              }).ToList<object>();



                            paramToEdit.WfParameterAdDataSource = new List<WfParameterAdDataSource>();

                            // The typed loop variable casts each object back to
                            // WfParameterAdDataSource; every element came from the Select above,
                            // so the cast matches.
                            foreach (WfParameterAdDataSource wadds in (List<object>)parameter.DataSource)
                            {
                                paramToEdit.WfParameterAdDataSource.Add(wadds);
                            }

                            break;
                        case DataSourceTypeEnum.VM:

                            // VM picker sources also keep every converted element, including the
                            // stored server, user and password fields.
                            parameter.DataSource = ((List<object>)parameter.DataSource).Select(d =>
                              {
                                  var objVmAdParamDs = JsonConvert.DeserializeObject<WfParameterVmpickerDataSource>(d.ToString());

                                  return new WfParameterVmpickerDataSource()
                                  {
                                      Attributes = objVmAdParamDs.Attributes,
                                      IdControlType = objVmAdParamDs.IdControlType,
                                      CustomControlType = objVmAdParamDs.CustomControlType,
                                      DataSourceType = objVmAdParamDs.DataSourceType,
                                      FolderId = objVmAdParamDs.FolderId,
                                      FullPath = objVmAdParamDs.FullPath,
                                      IdDataSourceType = objVmAdParamDs.IdDataSourceType,
                                      IdWfParameter = paramToEdit.Id,
                                      Pass = objVmAdParamDs.Pass,
                                      Port = objVmAdParamDs.Port,
                                      Recursive = objVmAdParamDs.Recursive,
                                      Secure = objVmAdParamDs.Secure,
                                      Server = objVmAdParamDs.Server,
                                      Templates = objVmAdParamDs.Templates,
                                      User = objVmAdParamDs.User
                                  };
                              }).ToList<object>();

                            // A new collection is created before adding, so each copied parameter
                            // holds only its own VM picker rows.
                            paramToEdit.WfParameterVmpickerDataSource = new List<WfParameterVmpickerDataSource>();
                            foreach (WfParameterVmpickerDataSource wadds in (List<object>)parameter.DataSource)
                            {
                                paramToEdit.WfParameterVmpickerDataSource.Add(wadds);
                            }
                            break;

                        case DataSourceTypeEnum.PS:

                            // PowerShell sources are converted element by element like the others,
                            // but only the first is attached.
                            parameter.DataSource = ((List<object>)parameter.DataSource).Select(d =>
                            {
                                var objSqlParamDs = JsonConvert.DeserializeObject<WfParameterPowershell>(d.ToString());

                                return new WfParameterPowershell()
                                {
                                    CustomControlType = objSqlParamDs.CustomControlType,
                                    DataSourceType = objSqlParamDs.DataSourceType,
                                    IdControlType = objSqlParamDs.IdControlType,
                                    IdDataSourceType = objSqlParamDs.IdDataSourceType,
                                    IdWfParameter = paramToEdit.Id,
                                    Password = objSqlParamDs.Password,
                                    Script = objSqlParamDs.Script,
                                    Servername = objSqlParamDs.Servername,
                                    Username = objSqlParamDs.Username
                                };
                            }).ToList<object>();

                            paramToEdit.WfParameterPowershell = new List<WfParameterPowershell>();
                            // As with SQL, an empty list makes First throw.
                            paramToEdit.WfParameterPowershell.Add((WfParameterPowershell)((List<object>)parameter.DataSource).First());
                            break;

                        case DataSourceTypeEnum.WMI:

                            // WMI sources set IdWorkflowParameter rather than IdWfParameter as
                            // their link to the new parameter, matching the SQL entity's naming.
                            parameter.DataSource = ((List<object>)parameter.DataSource).Select(d =>
                            {
                                var objSqlParamDs = JsonConvert.DeserializeObject<WfParameterWmiDataSource>(d.ToString());

                                return new WfParameterWmiDataSource()
                                {
                                    Username = objSqlParamDs.Username,
                                    Password = objSqlParamDs.Password,
                                    IdControlType = objSqlParamDs.IdControlType,
                                    IdDataSourceType = objSqlParamDs.IdDataSourceType,
                                    CustomControlType = objSqlParamDs.CustomControlType,
                                    DataSourceType = objSqlParamDs.DataSourceType,
                                    IdWorkflowParameter = paramToEdit.Id,
                                    Machine = objSqlParamDs.Machine,
                                    Query = objSqlParamDs.Query
                                };
                            }).ToList<object>();

                            paramToEdit.WfParameterWmiDataSource = new List<WfParameterWmiDataSource>();
                            // Only the first WMI source is kept; an empty list makes First throw.
                            paramToEdit.WfParameterWmiDataSource.Add((WfParameterWmiDataSource)((List<object>)parameter.DataSource).First());
                            break;
                        case DataSourceTypeEnum.SSH:

                            // SSH sources copy host, port, credentials, certificate fields and
                            // script for each element.
                            parameter.DataSource = ((List<object>)parameter.DataSource).Select(d =>
                            {
                                var objSshParamDs = JsonConvert.DeserializeObject<WfParameterSsh>(d.ToString());

                                return new WfParameterSsh()
                                {
                                    Machine = objSshParamDs.Machine,
                                    IdControlType = objSshParamDs.IdControlType,
                                    DataSourceType = objSshParamDs.DataSourceType,
                                    Certificate = objSshParamDs.Certificate,
                                    IdDataSourceType = objSshParamDs.IdDataSourceType,
                                    CustomControlType = objSshParamDs.CustomControlType,
                                    Host = objSshParamDs.Host,
                                    IdWfParameter = paramToEdit.Id,
                                    Passphrase = objSshParamDs.Passphrase,
                                    Password = objSshParamDs.Password,
                                    Port = objSshParamDs.Port,
                                    Script = objSshParamDs.Script,
                                    UserCert = objSshParamDs.UserCert,
                                    Username = objSshParamDs.Username
                                };
                            }).ToList<object>();

                            paramToEdit.WfParameterSsh = new List<WfParameterSsh>();
                            // Only the first SSH source is kept; an empty list makes First throw.
                            paramToEdit.WfParameterSsh.Add((WfParameterSsh)((List<object>)parameter.DataSource).First());
                            break;
                        case DataSourceTypeEnum.VMwareHostPicker:

                            // VMware host picker sources keep every converted element, like AD and
                            // VM picker.
                            parameter.DataSource = ((List<object>)parameter.DataSource).Select(d =>
                            {
                                var objVmwareHostPicker = JsonConvert.DeserializeObject<WfParameterVmwareHostPickerDataSource>(d.ToString());

                                return new WfParameterVmwareHostPickerDataSource()
                                {
                                    IdWfParameter = paramToEdit.Id,
                                    IdControlType = objVmwareHostPicker.IdControlType,
                                    CustomControlType = objVmwareHostPicker.CustomControlType,
                                    Port = objVmwareHostPicker.Port,
                                    Datacenter = objVmwareHostPicker.Datacenter,
                                    DataSourceType = objVmwareHostPicker.DataSourceType,
                                    IdDataSourceType = objVmwareHostPicker.IdDataSourceType,
                                    Pass = objVmwareHostPicker.Pass,
                                    Secure = objVmwareHostPicker.Secure,
                                    Server = objVmwareHostPicker.Server,
                                    User = objVmwareHostPicker.User
                                };
                            }).ToList<object>();

                            paramToEdit.WfParameterVmwareHostPickerDataSource = new List<WfParameterVmwareHostPickerDataSource>();
                            foreach (WfParameterVmwareHostPickerDataSource phpds in (List<object>)parameter.DataSource)
                            {
                                paramToEdit.WfParameterVmwareHostPickerDataSource.Add(phpds);
                            }

                            break;
                        // Any other DataSourceType value is handled like None, with an empty SQL
                        // data source collection.
                        default:
                            paramToEdit.WfParameterSqlDataSource = new List<WfParameterSqlDataSource>();
                            break;
                    }

                   
                    // Writes this item's config, values and data source rows before the next item
                    // starts, so its name is already stored when later items resolve their
                    // dependencies.
                    await _flowsterContext.SaveChangesAsync();
                }

                return true;
            }
            catch (Exception exception)
            {
                // The label names the method in the log entry; the exception is then rethrown so
                // the caller still sees the failure, while rows saved by earlier iterations remain
                // in the database.
                await _loggingService.LogException("ParametersManagement.CopyParameters()", exception);
                throw exception;
            }
        }
    }
}
