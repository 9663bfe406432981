/*
 * Holds two dashboard counters, one for completed executions and one for errored executions.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class DashboardWfStatusVM
    {
        public int Completed{ get; set; }
        public int Error { get; set; }
    }
}
