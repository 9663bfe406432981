/*
 * Short dashboard entry: an id and name, plus active and default flags.
 */
namespace RALVIDOR.Flowster.Web.Infrastructure.ViewModels
{
	public class DashboardSummaryVM
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public bool IsActive { get; set; }
		public bool IsDefault { get; set; }
	}
}
