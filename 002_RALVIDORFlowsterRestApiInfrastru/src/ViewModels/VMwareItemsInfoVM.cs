/*
 * Connection details, URL, user, password and datacenter, plus the path under which child items
 * are listed.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class VMwareItemsInfoVM
    {
        public string Url { get; set; }

        public string User { get; set; }

        public string Password { get; set; }

        public string Datacenter { get; set; }

        public string ChildrenPath { get; set; }
    }
}
