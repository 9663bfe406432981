/*
 * Sets which timestamp autostarts across every version of one display entry, and reads a
 * timestamp's default flag, both through the shared Flowster database context.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        public async Task<bool> ChangeAutostartWorkflow(int displayId, bool isAutoStart, int timestampId)
        {
            try
            {
                var listWfVersions = await _flowsterContext.WfVersion.Where(vs => vs.IdWfDisplayName == displayId).ToListAsync();
                foreach (var version in listWfVersions)
                {
                    var listTimestamps = await _flowsterContext.WfTimestamp.Where(ts => ts.IdWfVersion == version.Id).ToListAsync();
                    // Rewrites every timestamp, so only the one matching timestampId ends up
                    // autostarted, and passing false clears all of them.
                    listTimestamps.ForEach(ts => ts.IsAutostart = (ts.Id == timestampId && isAutoStart));
                    // Saving per version means a failure midway leaves earlier versions already
                    // committed.
                    await _flowsterContext.SaveChangesAsync();
                }
                return true;
            }
            catch (Exception ex)
            {
                Exception excd = ex;

                await _loggingService.LogException("ChangeAutostartWorkflow()", excd);
                // After logging, the exception propagates with its stack trace, so callers never
                // receive false.
                throw;
            }
        }

        public async Task<bool> CheckIfDefaultVersion(int id)
        {
            var result = await _flowsterContext.WfTimestamp.AsNoTracking().Select(x => new { x.Id, x.IsDefault }).FirstOrDefaultAsync(x => x.Id == id);
            // An unknown id yields false.
            return result?.IsDefault ?? false;
        }
    }
}
