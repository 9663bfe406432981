namespace RALVIDOR.Flowster.WFManagementService
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using RALVIDOR.Flowster.WFManagementService.Interfaces;
    using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
    using Microsoft.EntityFrameworkCore;

    public partial class WFManagementService : IWFManagementService
    {

        public async Task<bool> IsWorkflowTimestampActive(int timestampId) {
            try { 
                // IsDefault is what counts as active here; an unknown id gives false.
                return (await _flowsterContext.WfTimestamp
                                              .Select(a => new {a.Id, IsActive = a.IsDefault})
                                              .FirstOrDefaultAsync(a => a.Id == timestampId))?.IsActive ?? false;
			} catch (Exception ex) {
				await _loggingService.LogException($"{nameof(this.IsWorkflowTimestampActive)}()", ex);
				throw;
			}
        }
    }
}
