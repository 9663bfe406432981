/*
 * Carries a single count of users for a dashboard.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class DashboardUsersCounterVM
    {
        public int UsersCount { get; set; }
    }
}
