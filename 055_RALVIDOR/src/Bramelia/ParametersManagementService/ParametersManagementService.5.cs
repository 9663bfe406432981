/*
 * Detaches a parameter from its group and appends it after the other ungrouped parameters of the
 * same timestamp. The ungrouped parameters are first renumbered to a gapless 1..n sequence,
 * keeping their current order, and saved. The parameter then gets index n+1 and is saved again. It
 * returns false when the parameter is missing or already ungrouped, and logs and rethrows any
 * exception.
 */
#region

using System;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using NCalc;

#endregion

namespace RALVIDOR.Flowster.ParametersManagementService
{
    public partial class ParametersManagementService : IParametersManagementService
    {
        /// <summary>
        ///     Removes given parameter from its parameter group.
        /// </summary>
        /// <param name="parameterID"></param>
        /// <returns></returns>
        public async Task<bool> UnassignParameterGroup(int parameterID)
        {
            try
            {
                // Get the parameter itself.
                var par = await _flowsterContext.WfParameter.FirstOrDefaultAsync(p => p.Id == parameterID);

                // Sanity check.
                if (par?.IdWfParameterGroup != null)
                {
                    // Renumber the parameters of the same timestamp that have no group.
                    var indexModifier = 1;
                    // Renumbering keeps the existing order but closes gaps, so indices 2, 5 and 9
                    // become 1, 2 and 3.
                    foreach (var p in _flowsterContext.WfParameter
                        .Where(x => x.IdWfTimestamp == par.IdWfTimestamp && x.IdWfParameterGroup == null)
                        .OrderBy(x => x.OrderIndex))
                    {
                        p.OrderIndex = indexModifier;
                        indexModifier++;
                    }

                    // Stores the renumbering in its own save, before the parameter itself changes.
                    await _flowsterContext.SaveChangesAsync();

                    // Remove the parameter from its group.
                    par.IdWfParameterGroup = null;

                    // Set its index to the last one.
                    par.OrderIndex = _flowsterContext.WfParameter.Count(x =>
                                         x.IdWfTimestamp == par.IdWfTimestamp &&
                                         x.IdWfParameterGroup == null) +
                                     1;
                    // The count runs in the database before the group change is saved, so it
                    // excludes this parameter; with three ungrouped siblings it gets index 4.
                    await _flowsterContext.SaveChangesAsync();

                    return true;
                }

                // A missing parameter and one with no group both end up here.
                return false;
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"{nameof(UnassignParameterGroup)}()", e);
                // A bare throw keeps the original stack trace after logging.
                throw;
            }
        }
    }
}
