/*
 * Dashboard identity made of an id, a name and a description.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class DashboardVM
    {
        public DashboardVM(int id, string name, string description)
        {
            Id = id;
            Name = name;
            Description = description;
        }

        /// <summary>
        /// Leaves Id at 0 and Name and Description at null.
        /// </summary>
        public DashboardVM()
        {
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
