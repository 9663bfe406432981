/*
 * Decides whether an approval workflow has expired by adding its mapping's valid-day count to its
 * submission time and comparing the result with the local clock.
 */
using RALVIDOR.Flowster.LoggingService.Interfaces;
using System;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ApprovalManagementService
{
    public partial class ApprovalManagementService : RALVIDOR.Flowster.ApprovalManagementService.Interfaces.IApprovalManagementService
    {
        public async Task<bool> IsExpiredWorkflow(RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles.ApprovalDetailsDto details)
        {
            try
            {
                // Expiry is strictly after the deadline. For example, a submission at 09:00 with
                // DaysValid 3 becomes expired only once local time passes 09:00 three days later.
                // At exactly that instant it is not yet expired.
                if (details.SubmitedAt.AddDays(details.ApprovalMappingDto.DaysValid) < DateTime.Now)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                // Any failure, such as null details or a null mapping, is logged under this
                // method's name and then rethrown to the caller.
                await _loggingService.LogException("IsExpiredWorkflow()", ex);
                throw ex;
            }
        }
    }
}
