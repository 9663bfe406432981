/*
 * Dashboard layout choice: one column (0) or two columns (1).
 */
namespace RALVIDOR.Flowster.Web.Infrastructure.Enums
{
	public enum DashboardType
	{
		OneColumn = 0,
		TwoColumns = 1
	}
}
