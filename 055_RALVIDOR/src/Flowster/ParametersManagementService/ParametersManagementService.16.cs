/*
 * Rewrites the group and parameter ids inside a custom GUI layout from old-to-new id pairs, then
 * stores the layout as JSON under its timestamp id. It returns the save result, or false after
 * logging any exception.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.CustomGUI;

namespace RALVIDOR.Flowster.ParametersManagementService
{
    public partial class ParametersManagementService : IParametersManagementService
    {
        private async Task<bool> UpdateCustomGUIContent(CustomGUIContent content, List<KeyValuePair<int, int>> groupIds, List<KeyValuePair<int, int>> parameterIds)
        {
            try
            {
                // This adds a -1 to -1 pair to the caller's list, so a group whose id is -1 is
                // also visited and its parameters remapped while keeping id -1.
                groupIds.Add(new KeyValuePair<int, int>(-1, -1));

                foreach (var item in groupIds)
                {
                    var group = content.Groups.FirstOrDefault(a => a.Id == item.Key);
                    if (group != null)
                    {
                        group.Id = item.Value;
                        foreach (var parameter in group.Rows.SelectMany(a => a.Parameters))
                        {
                            // If no pair has this parameter's id, FirstOrDefault yields the
                            // default pair (0, 0). For example, id 7 with no match becomes 0.
                            var changedparameter = parameterIds.FirstOrDefault(a => a.Key == parameter.Id);
                            parameter.Id = changedparameter.Value;
                        }
                    }
                }

                // The JSON is produced after all ids have been replaced.
                return await this.SaveParametersCustomGUI(content.TimestampId, JsonConvert.SerializeObject(content), 80);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ParametersManagement.UpdateCustomGUIContent()", ex);
            }
            // Reached only when an exception was caught and logged.
            return false;
        }
    }
}
