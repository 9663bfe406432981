/*
 * Turns a stored workflow parameter into an edit view model, and saves a new display order for
 * parameter groups. AssignDataSources clears all nine data-source lists on the view model. It then
 * fills only the list that matches the parameter's DataSourceType, by casting the parameter's
 * DataSource object list to that entry type. For old-format records it also rebuilds enum fields
 * from numeric IDs. After that it copies scalar fields, values and the default value.
 * UpdateParameterGroupsOrderIndex loads each group by id through the shared context, gives it a
 * 1-based position and saves everything in one call.
 */
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using System.Linq;
using System;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using Microsoft.Extensions.Configuration;
using RALVIDOR.Flowster.LoggingService;
using System.Collections.Generic;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.EntityFrameworkCore;
using System.Threading.Tasks;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;

namespace RALVIDOR.Flowster.ParametersManagementService
{
    public partial class ParametersManagementService : IParametersManagementService
    {
        public WorkflowParameterEditVM AssignDataSources(WorkflowParameterEditVM parameterEdit, WorkflowParameterDto workflowParameter, bool isOld = false)
        {
            // Every list is replaced with a new empty one, so whatever the caller's view model
            // held is discarded. At most one of these lists gets filled below.
            parameterEdit.ADDataSource = new List<WfParameterADDatasourceDto>();
            parameterEdit.PSDataSource = new List<WfParameterPowershellDto>();
            parameterEdit.SQLDataSource = new List<WfParameterSQLDataSourceDto>();
            parameterEdit.SSHDataSource = new List<WfParameterSSHDto>();
            parameterEdit.VMPickerDataSource = new List<WfParameterVMPickerDataSourceDto>();
            parameterEdit.VMwareHostPickerDataSource = new List<WfParameterVMwareHostPickerDataSourceDto>();
            parameterEdit.WMIDataSource = new List<WfParameterWMIDataSourceDto>();
            parameterEdit.PythonDataSource = new List<WfParameterPythonDataSourceDto>();
            parameterEdit.JavaScriptDataSource = new List<WfParameterJavaScriptDataSourceDto>();


            // IsPassword is only ever set to true here and is never cleared, so a true value
            // already on the passed view model stays.
            if (workflowParameter.ControlTypeID == RestApi.Infrastructure.Enums.CustomControlTypeEnum.PasswordBox)
            {
                parameterEdit.IsPassword = true;
            }


            // The two enums are compared by numeric value through int casts. A data source type
            // with no branch below leaves every list empty.
            if ((int)workflowParameter.DataSourceType == (int)RestApi.Infrastructure.Enums.DataSourceTypeEnum.AD)
            {
                // Precondition: DataSource must be a List<object> whose items are this DTO type.
                // Cast is lazy, so a wrong item type throws InvalidCastException only when the
                // sequence is enumerated by Count, foreach or AddRange. The cast yields the same
                // object references, so edits made in the loop reach the entries added to the view
                // model and also the parameter's own list.
                var datasource = ((List<object>)workflowParameter.DataSource).Cast<WfParameterADDatasourceDto>();

                if (isOld)
                {

                    // For an old-format parameter with no stored AD entries, one entry is built
                    // from the parameter's own filter, LDAP and object-type fields.
                    if (datasource != null && datasource.Count() == 0)
                    {
                        try
                        {
                            var oldDatasource = new WfParameterADDatasourceDto
                            {
                                Filter = workflowParameter.Adfilter,
                                LDAP = workflowParameter.Ldap,
                                ADObjectType = workflowParameter.Adusprop,
                                Custom_Control_Type = workflowParameter.ControlTypeID,
                                DataSource_Type = workflowParameter.DataSourceType
                            };
                            parameterEdit.ADDataSource.Add(oldDatasource);

                        }
                        catch (Exception e)
                        {
                            // A failure here is logged and then ignored, and the method goes on
                            // without the fallback entry.
                            _loggingService.LogException("ParametersManagement.AssignDataSources() AD Old Profile", e);
                        }


                    }
                    // Old records keep their types as numeric IDs. Each ID is cast to int, written
                    // as a decimal string and parsed as the enum type of the current property. For
                    // example, ID_Control_Type 3 becomes "3", and Enum.Parse returns the member
                    // whose value is 3.
                    foreach (var e in datasource)
                    {
                        var controlTypeEnum = (CustomControlTypeEnum)Enum.Parse(e.Custom_Control_Type.GetType(), ((int)e.ID_Control_Type).ToString());
                        var dataSourceEnum = (DataSourceTypeEnum)Enum.Parse(e.DataSource_Type.GetType(), ((int)e.ID_DataSourceType).ToString());
                        e.Custom_Control_Type = controlTypeEnum;
                        e.DataSource_Type = dataSourceEnum;
                    }
                }
                // If a fallback entry was built, it comes first, followed by the stored entries,
                // which in that case are none.
                parameterEdit.ADDataSource.AddRange(datasource);

            }
            else if ((int)workflowParameter.DataSourceType == (int)RestApi.Infrastructure.Enums.DataSourceTypeEnum.PS)
            {
                var datasource = ((List<object>)workflowParameter.DataSource).Cast<WfParameterPowershellDto>();
                if (isOld)
                {
                    foreach (var e in datasource)
                    {
                        var controlTypeEnum = (CustomControlTypeEnum)Enum.Parse(e.Custom_Control_Type.GetType(), ((int)e.ID_Control_Type).ToString());
                        var dataSourceEnum = (DataSourceTypeEnum)Enum.Parse(e.DataSource_Type.GetType(), ((int)e.ID_DataSourceType).ToString());
                        e.DataSource_Type = dataSourceEnum;
                        e.Custom_Control_Type = controlTypeEnum;
                    }
                }

                parameterEdit.PSDataSource.AddRange(datasource);
            }
            else if ((int)workflowParameter.DataSourceType == (int)RestApi.Infrastructure.Enums.DataSourceTypeEnum.SQL)
            {
                var datasource = ((List<object>)workflowParameter.DataSource).Cast<WfParameterSQLDataSourceDto>();
                if (isOld)
                {
                    foreach (var e in datasource)
                    {
                        var controlTypeEnum = (CustomControlTypeEnum)Enum.Parse(e.Custom_Control_Type.GetType(), ((int)e.ID_Control_Type).ToString());
                        // Only the control type is parsed here; the data-source type is set to SQL
                        // directly, not read from the entry's ID.
                        var dataSourceEnum = DataSourceTypeEnum.SQL;
                        e.DataSource_Type = dataSourceEnum;
                        e.Custom_Control_Type = controlTypeEnum;
                    }
                }
                parameterEdit.SQLDataSource.AddRange(datasource);

            }
            else if ((int)workflowParameter.DataSourceType == (int)RestApi.Infrastructure.Enums.DataSourceTypeEnum.SSH)
            {
                var datasource = ((List<object>)workflowParameter.DataSource).Cast<WfParameterSSHDto>();

                if (isOld)
                {

                    foreach (var e in datasource)
                    {
                        var controlTypeEnum = (CustomControlTypeEnum)Enum.Parse(e.Custom_Control_Type.GetType(), ((int)e.ID_Control_Type).ToString());
                        var dataSourceEnum = (DataSourceTypeEnum)Enum.Parse(e.DataSource_Type.GetType(), ((int)e.ID_DataSourceType).ToString());
                        e.DataSource_Type = dataSourceEnum;
                        e.Custom_Control_Type = controlTypeEnum;
                        // The stored password is decrypted with AES, using the key string that
                        // Globals returns. Machine takes Host when Host is not null and otherwise
                        // keeps its current value; Host is left unchanged.
                        e.Password = Decrypt.WithAES(e.Password, Globals.GetString(Globals.lsb));
                        e.Machine = e.Host ?? e.Machine;
                        e.Host = e.Host;
                    }
                }
                else

                {
                    // For new-format SSH entries, Host is overwritten with Machine, so both fields
                    // hold the same value.
                    foreach (var e in datasource)
                    {

                        e.Machine = e.Machine;
                        e.Host = e.Machine;
                    }
                }
                parameterEdit.SSHDataSource.AddRange(datasource);
            }
            else if ((int)workflowParameter.DataSourceType == (int)RestApi.Infrastructure.Enums.DataSourceTypeEnum.VM)
            {
                var datasource = ((List<object>)workflowParameter.DataSource).Cast<WfParameterVMPickerDataSourceDto>();
                if (isOld)
                {
                    foreach (var e in datasource)
                    {
                        var controlTypeEnum = (CustomControlTypeEnum)Enum.Parse(e.Custom_Control_Type.GetType(), ((int)e.ID_Control_Type).ToString());
                        var dataSourceEnum = (DataSourceTypeEnum)Enum.Parse(e.DataSource_Type.GetType(), ((int)e.ID_DataSourceType).ToString());
                        e.DataSource_Type = dataSourceEnum;
                        e.Custom_Control_Type = controlTypeEnum;
                    }
                }
                parameterEdit.VMPickerDataSource.AddRange(datasource);

            }
            else if ((int)workflowParameter.DataSourceType == (int)RestApi.Infrastructure.Enums.DataSourceTypeEnum.VMwareHostPicker)
            {
                var datasource = ((List<object>)workflowParameter.DataSource).Cast<WfParameterVMwareHostPickerDataSourceDto>();
                // This entry type uses differently named properties. IdDataSourceType is set to
                // the VMwareHostPicker value in both branches, and only old records have their
                // enums parsed.
                foreach (var e in datasource)
                {
                    if (isOld)
                    {
                        var customControlType = (CustomControlTypeEnum)Enum.Parse(e.CustomControlType.GetType(), e.ID_Control_Type.ToString());

                        var dataSourceType = (DataSourceTypeEnum)Enum.Parse(e.DataSourceType.GetType(), e.ID_DataSourceType.ToString());

                        e.DataSourceType = dataSourceType;

                        e.CustomControlType = customControlType;

                        e.IdDataSourceType = (int)DataSourceTypeEnum.VMwareHostPicker;
                    }
                    else
                        e.IdDataSourceType = (int)DataSourceTypeEnum.VMwareHostPicker;
                }
                parameterEdit.VMwareHostPickerDataSource.AddRange(datasource);

            }
            else if ((int)workflowParameter.DataSourceType == (int)RestApi.Infrastructure.Enums.DataSourceTypeEnum.WMI)
            {
                var datasource = ((List<object>)workflowParameter.DataSource).Cast<WfParameterWMIDataSourceDto>();

                if (isOld)
                {
                    foreach (var e in datasource)
                    {
                        // Unlike the other branches, the control type comes from the parameter's
                        // ID_Custom_Control_Type, not from the entry's own ID.
                        var controlTypeEnum = (CustomControlTypeEnum)Enum.Parse(e.Custom_Control_Type.GetType(), ((int)workflowParameter.ID_Custom_Control_Type).ToString());
                        var dataSourceEnum = (DataSourceTypeEnum)Enum.Parse(e.DataSource_Type.GetType(), ((int)e.ID_DataSourceType).ToString());
                        e.DataSource_Type = dataSourceEnum;
                        // For a Grid parameter, the entry keeps the parameter's control type. Each
                        // entry's Query is written, in turn, into the parameter's config under
                        // "MatrixValue".
                        if (workflowParameter.ControlTypeID == CustomControlTypeEnum.Grid)
                        {
                            e.Custom_Control_Type = workflowParameter.ControlTypeID;
                            ParameterHelper.SetValueToConfig(workflowParameter, "MatrixValue", e.Query, false);
                        }
                        else
                            e.Custom_Control_Type = controlTypeEnum;

                    }
                }
                parameterEdit.WMIDataSource.AddRange(datasource);
            }
            else if ((int)workflowParameter.DataSourceType == (int)RestApi.Infrastructure.Enums.DataSourceTypeEnum.Python)
            {
                var datasource = ((List<object>)workflowParameter.DataSource).Cast<WfParameterPythonDataSourceDto>();

                // Python and JavaScript entries have both enums parsed from their IDs whatever the
                // value of isOld.
                foreach (var e in datasource)
                {
                    e.Custom_Control_Type = (CustomControlTypeEnum)Enum.Parse(e.Custom_Control_Type.GetType(), e.ID_Control_Type.ToString()); ;
                    e.DataSource_Type = (DataSourceTypeEnum)Enum.Parse(e.DataSource_Type.GetType(), e.ID_DataSourceType.ToString()); ;
                }

                parameterEdit.PythonDataSource.AddRange(datasource);
            }
            else if ((int)workflowParameter.DataSourceType == (int)RestApi.Infrastructure.Enums.DataSourceTypeEnum.JavaScript)
            {
                var datasource = ((List<object>)workflowParameter.DataSource).Cast<WfParameterJavaScriptDataSourceDto>();

                foreach (var e in datasource)
                {
                    e.Custom_Control_Type = (CustomControlTypeEnum)Enum.Parse(e.Custom_Control_Type.GetType(), e.ID_Control_Type.ToString());
                    e.DataSource_Type = (DataSourceTypeEnum)Enum.Parse(e.DataSource_Type.GetType(), e.ID_DataSourceType.ToString());
                }

                parameterEdit.JavaScriptDataSource.AddRange(datasource);
            }

            // These fields are copied after the branch, so they apply whichever data source type
            // was handled.
            parameterEdit.Name = workflowParameter.Name;
            parameterEdit.Type = workflowParameter.Type;
            parameterEdit.Description = workflowParameter.Description;
            parameterEdit.DisplayName = workflowParameter.DisplayName;
            parameterEdit.IsOptional = workflowParameter.IsOptional;
            parameterEdit.OrderIndex = workflowParameter.OrderIndex;
            parameterEdit.IsVirtual = workflowParameter.IsVirtual;
            parameterEdit.Ldap = workflowParameter.Ldap;

            // New-format values take each DisplaySentValues key as the display text and its value
            // as the value. If that collection is null or empty, Values keeps whatever the
            // caller's view model already had.
            if (!isOld)
            {
                if (workflowParameter.DisplaySentValues != null && workflowParameter.DisplaySentValues.Count > 0)
                {
                    parameterEdit.Values = workflowParameter.DisplaySentValues.Select(a => new WfParameterValueDto
                    {
                        DisplayValue = a.Key,
                        Value = a.Value,
                        IdWfParameter = workflowParameter.Id
                    }).ToList();
                }

            }
            else
            {
                // CustomValue must not be null, or Select throws. The display text falls back from
                // Display_Value to DisplayValue to an empty string.
                parameterEdit.Values = workflowParameter.CustomValue.Select(a => new WfParameterValueDto
                {
                    DisplayValue = a.Display_Value ?? a.DisplayValue ?? "",
                    Value = a.Value,
                    IdWfParameter = workflowParameter.Id
                }).ToList();

                // A non-empty DisplaySentValues replaces the list just built from CustomValue in
                // full, so CustomValue is used only when there are no sent values.
                if (workflowParameter.DisplaySentValues != null && workflowParameter.DisplaySentValues.Count > 0)
                {
                    parameterEdit.Values = workflowParameter.DisplaySentValues.Select(a => new WfParameterValueDto
                    {
                        DisplayValue = a.Key,
                        Value = a.Value,
                        IdWfParameter = workflowParameter.Id
                    }).ToList();
                }
            }



            parameterEdit.IdWfParameterGroup = workflowParameter.IdWfParameterGroup;


            if (workflowParameter.DefaultValue != null)
            {
                // A DateTime default is formatted with DateTime.ToString under the current
                // culture. Any other non-null default must be a string, or the cast throws
                // InvalidCastException.
                parameterEdit.DefaultValue = workflowParameter.DefaultValue is DateTime ?
               ((DateTime)workflowParameter.DefaultValue).ToString() : (string)workflowParameter.DefaultValue;

            }

            else
            {
                parameterEdit.DefaultValue = string.Empty;
            }

            // TestValues always starts empty. The same view model instance that came in is changed
            // in place and returned.
            parameterEdit.TestValues = new List<WfParameterTestValue>();
            return parameterEdit;
        }


        /// <summary>
        /// The position of each id in the list becomes its group's 1-based OrderIndex. For example,
        /// [7, 3, 9] gives group 7 index 1, group 3 index 2 and group 9 index 3. Each id costs one
        /// query. An unknown id is skipped but still uses up its position, and for a repeated id
        /// the later position wins.
        /// </summary>
        public async Task<bool> UpdateParameterGroupsOrderIndex(List<int> groupIds)
        {
            try
            {
                for (int i = 0; i < groupIds.Count; i++)
                {
                    var parGroup = await _flowsterContext.WfParameterGroup.FirstOrDefaultAsync(a => a.Id == groupIds[i]);
                    if (parGroup != null)
                    {
                        parGroup.OrderIndex = i + 1;
                    }
                }
                // All changes are saved in one call. The result is true only if at least one row
                // was written, so an empty list or an order that already matches gives false.
                var result = await _flowsterContext.SaveChangesAsync();

                return result > 0 ? true : false;
            }
            catch (Exception e)
            {
                string info = "ParametersManagement.UpdateParameterGroupsOrderIndex()";
                await _loggingService.LogException(info, e);
                // The exception is logged and then thrown again, so the caller sees the failure
                // instead of a false result.
                throw e;
            }
        }
    }
}
