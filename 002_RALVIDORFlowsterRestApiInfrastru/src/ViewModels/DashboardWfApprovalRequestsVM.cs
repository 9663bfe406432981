/*
 * Carries the count of the user's own open approval requests.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class DashboardWfApprovalRequestsVM
    {
        public int OwnOpenApprovalRequests { get; set; }
    }
}
