/*
 * Edits workflow parameters and their group placement through the EF Core context. UpdateParameter
 * looks the parameter up, marks every child row it owns in nine config, value and data-source
 * tables for deletion, saves, and then sweeps each of those tables for rows whose parent key is
 * null. AssignParameterGroup and UnassignParameterGroupWithContext renumber OrderIndex as a
 * 1-based sequence within one timestamp and place the moved parameter after the last member. Each
 * method logs any exception through the logging service and rethrows it.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DtoDatabase = RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RALVIDOR.Flowster.ParametersManagementService
{
    public partial class ParametersManagementService : IParametersManagementService
    {
        #region Public methods        
        /// <summary>
        /// Object contains all the data which has been edited and it is submitted to the be with save button. This method parse all the data from arguments to the parameter object and than save it to db.
        /// </summary>
        /// <param name="parameter">Object containing parameter data with edited values</param>
        /// <returns></returns>
        public async Task<bool> UpdateParameter(WorkflowParameterDto parameter)
        {
            try
            {
               
                // Returns false only when no parameter has this Id; every other path returns true
                // or rethrows an exception.
                var paramToEdit = await _flowsterContext.WfParameter.FirstOrDefaultAsync(p => p.Id == parameter.Id);
                
                if (paramToEdit == null)
                {

                    return false;
                }

                // Child rows are fetched and marked Deleted one table at a time, and nothing
                // reaches the database until the SaveChangesAsync below, so these nine removals
                // are written together there. SQL and WMI sources are keyed on
                // IdWorkflowParameter, the others on IdWfParameter.
                var vpAdd = await _flowsterContext.WfParameterVmwareHostPickerDataSource.Where(p => p.IdWfParameter == paramToEdit.Id).ToListAsync();
                _flowsterContext.WfParameterVmwareHostPickerDataSource.RemoveRange(vpAdd);

                var wfParamSqladd = await _flowsterContext.WfParameterSqlDataSource.Where(p => p.IdWorkflowParameter == paramToEdit.Id).ToListAsync();
                _flowsterContext.WfParameterSqlDataSource.RemoveRange(wfParamSqladd);

                var wfParamAdAdd = await _flowsterContext.WfParameterAdDataSource.Where(p => p.IdWfParameter == paramToEdit.Id).ToListAsync();
                _flowsterContext.WfParameterAdDataSource.RemoveRange(wfParamAdAdd);

                var wfParamPowershellAdd = await _flowsterContext.WfParameterPowershell.Where(p => p.IdWfParameter == paramToEdit.Id).ToListAsync();
                _flowsterContext.WfParameterPowershell.RemoveRange(wfParamPowershellAdd);

                var vmpAdd = await _flowsterContext.WfParameterVmpickerDataSource.Where(p => p.IdWfParameter == paramToEdit.Id).ToListAsync();
                _flowsterContext.WfParameterVmpickerDataSource.RemoveRange(vmpAdd);

                var wmiAdd = await _flowsterContext.WfParameterWmiDataSource.Where(p => p.IdWorkflowParameter == paramToEdit.Id).ToListAsync();
                _flowsterContext.WfParameterWmiDataSource.RemoveRange(wmiAdd);

                var wfParamSshadd = await _flowsterContext.WfParameterSsh.Where(p => p.IdWfParameter == paramToEdit.Id).ToListAsync();
                _flowsterContext.WfParameterSsh.RemoveRange(wfParamSshadd);

                var paramConfigAdd = await _flowsterContext.WfParameterConfig.Where(p => p.IdWfParameter == paramToEdit.Id).ToListAsync();
                _flowsterContext.WfParameterConfig.RemoveRange(paramConfigAdd);

                var paramValueAdd = await _flowsterContext.WfParameterValue.Where(p => p.IdWfParameter == paramToEdit.Id).ToListAsync();
                _flowsterContext.WfParameterValue.RemoveRange(paramValueAdd);

                // Builds a new entity from the submitted DTO, and the local variable now points at
                // this object instead of the one loaded above. The enum values ControlTypeID and
                // DataSourceType are stored as their ints. DependsOn keeps only the keys, joined
                // with semicolons, so keys A and B become "A;B".
                paramToEdit = new DtoDatabase.WfParameter
                {
                    Id = parameter.Id,
                    IdWfTimestamp = parameter.IdWfTimestamp,
                    IdCustomControlType = (int)parameter.ControlTypeID,
                    Name = parameter.Name,
                    DisplayName = parameter.DisplayName,
                    DefaultValue = parameter.DefaultValue.ToString(),
                    Description = parameter.Description,
                    Type = parameter.Type,
                    IsOptional = parameter.IsOptional,
                    IsPassword = parameter.IsPassword,
                    DependsOn = string.Join(";", parameter.DependsOn.Select(x => x.Key)),
                    DataSourceType = (int)parameter.DataSourceType,
                    OrderIndex = parameter.OrderIndex
                };

                // Config and custom value entries are copied one to one, keeping the Id and
                // IdWfParameter values carried by the DTO rather than taking them from this
                // parameter.
                paramToEdit.WfParameterConfig = new List<DtoDatabase.WfParameterConfig>();
                foreach (var config in parameter.Config)
                {
                    paramToEdit.WfParameterConfig.Add(new DtoDatabase.WfParameterConfig
                    {
                        Id = config.Id,
                        IdWfParameter = config.IdWfParameter,
                        Name = config.Name,
                        Value = config.Value
                    });
                }

                paramToEdit.WfParameterValue = new List<DtoDatabase.WfParameterValue>();
                foreach (var log in parameter.CustomValue)
                {
                    paramToEdit.WfParameterValue.Add(new DtoDatabase.WfParameterValue
                    {
                        Id = log.Id,
                        DisplayValue = log.DisplayValue,
                        Value = log.Value,
                        IdWfParameter = log.IdWfParameter
                        
                    });
                }


                try
                {
                    // A failed save is logged here under the service-qualified name and rethrown,
                    // and the outer catch then logs the same exception a second time under its own
                    // name.
                    await _flowsterContext.SaveChangesAsync();
                }
                catch (Exception ex)
                {
                    await _loggingService.LogException("ParametersManagementService.UpdateParameter()", ex);
                    throw ex;
                }

                // Each sweep covers a whole table, not just this parameter: any config,
                // data-source or value row whose parent key is null is deleted. Each table is
                // saved on its own, so if a later save throws, the deletions already saved stay in
                // the database.
                var configToRemove = await _flowsterContext.WfParameterConfig.Where(p => p.IdWfParameter == null).ToListAsync();
                _flowsterContext.WfParameterConfig.RemoveRange(configToRemove);
                await _flowsterContext.SaveChangesAsync();


                var configToRemove2 = await _flowsterContext.WfParameterSqlDataSource.Where(p => p.IdWorkflowParameter == null).ToListAsync();
                _flowsterContext.WfParameterSqlDataSource.RemoveRange(configToRemove2);
                await _flowsterContext.SaveChangesAsync();


                var configToRemove3 = await _flowsterContext.WfParameterAdDataSource.Where(p => p.IdWfParameter == null).ToListAsync();
                _flowsterContext.WfParameterAdDataSource.RemoveRange(configToRemove3);
                await _flowsterContext.SaveChangesAsync();


                var configToRemove4 = await _flowsterContext.WfParameterPowershell.Where(p => p.IdWfParameter == null).ToListAsync();
                _flowsterContext.WfParameterPowershell.RemoveRange(configToRemove4);
                await _flowsterContext.SaveChangesAsync();


                var configToRemove5 = await _flowsterContext.WfParameterValue.Where(p => p.IdWfParameter == null).ToListAsync();
                _flowsterContext.WfParameterValue.RemoveRange(configToRemove5);
                await _flowsterContext.SaveChangesAsync();


                             
                var configToRemove6 = await _flowsterContext.WfParameterVmpickerDataSource.Where(p => p.IdWfParameter == null).ToListAsync();
                _flowsterContext.WfParameterVmpickerDataSource.RemoveRange(configToRemove6);
                await _flowsterContext.SaveChangesAsync();


                var configToRemove7 = await _flowsterContext.WfParameterWmiDataSource.Where(p => p.IdWorkflowParameter == null).ToListAsync();
                _flowsterContext.WfParameterWmiDataSource.RemoveRange(configToRemove7);
                await _flowsterContext.SaveChangesAsync();


                // The SSH removals get no save of their own and are written together with the
                // VMware host picker removals in the final save.
                var configToRemove8 = await _flowsterContext.WfParameterSsh.Where(p => p.IdWfParameter == null).ToListAsync();
                _flowsterContext.WfParameterSsh.RemoveRange(configToRemove8);

                var configToRemove9 = await _flowsterContext.WfParameterVmwareHostPickerDataSource.Where(p => p.IdWfParameter == null).ToListAsync();
                _flowsterContext.WfParameterVmwareHostPickerDataSource.RemoveRange(configToRemove9);
                await _flowsterContext.SaveChangesAsync();

                return true;
                
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ParametersManagement.UpdateParameter()", ex);
                throw ex;
            }
        }
        /// <summary>
        /// Gets the name of workflow parameter based on provided workflow parameter ID
        /// </summary>
        /// <param name="parameterID">Workflow parameter ID </param>
        /// <returns>Parameter name</returns>
        public async Task<string> GetParamNameForID(int parameterID)
        {
            try
            {
                // Yields null, not an exception, when no parameter matches the Id.
                return (await _flowsterContext.WfParameter.FirstOrDefaultAsync(p => p.Id == parameterID))?.Name;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ParametersManagement.GetParamNameForID()", ex);
                throw ex;
            }
        }
        /// <summary>
        /// Method assigns parameter group to a given parameter. Method updates order in table for the given group as well as it assigns parameter group id to a given parameter.
        /// </summary>
        /// <param name="parameterID">Workflow parameter ID which should be assigned to workflow parameter group</param>
        /// <param name="parameterGroupID">Workflow parameter group ID </param>
        /// <returns>True or false whether method succeded</returns>
        public async Task<bool> AssignParameterGroup(int parameterID, int parameterGroupID)
        {
           
            try
            {
                var par = await _flowsterContext.WfParameter.FirstOrDefaultAsync(p => p.Id == parameterID);
                var paramGr = await _flowsterContext.WfParameterGroup.FirstOrDefaultAsync(x => x.Id == parameterGroupID);

                // Nothing changes and false is returned when the parameter or the group does not
                // exist, or when the parameter is already in that group.
                if (par != null && paramGr != null && par.IdWfParameterGroup != parameterGroupID)
                {
                    int indx = 1;
                    // Compacts the target group's order within the parameter's timestamp to 1..n,
                    // following the current OrderIndex order. For example, indices 2, 5 and 9
                    // become 1, 2 and 3. Only the target group is renumbered here, and indices in
                    // the group the parameter leaves keep their values.
                    foreach (var paramInTheGroup in _flowsterContext.WfParameter.Where(x => x.IdWfTimestamp == par.IdWfTimestamp && x.IdWfParameterGroup == parameterGroupID).OrderBy(x => x.OrderIndex))
                    {
                        paramInTheGroup.OrderIndex = indx;
                        indx++;
                    }
                    await _flowsterContext.SaveChangesAsync();
                    
                    par.IdWfParameterGroup = parameterGroupID;
                    // CountAsync queries the database, where the parameter's group change is not
                    // saved yet, so only the existing members are counted and the parameter lands
                    // last. With three members it gets 4.
                    par.OrderIndex = await _flowsterContext.WfParameter.CountAsync(x => x.IdWfTimestamp == par.IdWfTimestamp && x.IdWfParameterGroup == parameterGroupID) + 1;
                    await _flowsterContext.SaveChangesAsync();
                    return true;
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("AssignParameterGroup()", ex);
                throw ex;
            }

            return false;
        }
        /// <summary>
        /// Moves a parameter out of its group using the caller's context, so the caller decides
        /// whose tracked entities and save this takes part in. Returns false when the Id is not
        /// found.
        /// </summary>
        private async Task<bool> UnassignParameterGroupWithContext(FlowsterContext context, int parameterID)
        {
            try

            {
                var par = context.WfParameter.Where(p => p.Id == parameterID).FirstOrDefault();

                if (par != null)
                {
                    int indx = 1;
                    // Renumbers the ungrouped parameters of the same timestamp 1..n in whatever
                    // order the query returns them, since there is no OrderBy, and then puts the
                    // parameter after them. If the parameter was already ungrouped, the loop
                    // counts it too. With two others it is numbered 3 in the loop and then given
                    // 4.
                    foreach (var paramInTheTimestamp in context.WfParameter.Where(x => x.IdWfTimestamp == par.IdWfTimestamp && x.IdWfParameterGroup == null))
                    {
                        paramInTheTimestamp.OrderIndex = indx;
                        indx++;
                    }
                    par.IdWfParameterGroup = null;
                    par.OrderIndex = indx;
                    // The renumbering and the group change are written in this single save.
                    await context.SaveChangesAsync();



                    return true;
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("UnassignParameterGroup()", ex);
                throw ex;
            }

            return false;
        }
        #endregion Public methods
    }
}
