/*
 * Names a dashboard and a user for a copy request.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class DashboardCopyVM
    {
        public int DashboardId { get; set; }
        public int UserId { get; set; }
    }
}
