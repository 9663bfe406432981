/*
 * Pairs a user with a group, each with its own domain, plus a FirstCall flag.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class UserInGroupVM
    {
        /// <summary>
        /// Takes username before domain and group name before group domain; all four are strings,
        /// so swapped arguments still compile.
        /// </summary>
        public UserInGroupVM(string username, string domain, string groupName, string groupDomain, bool firstCall)
        {
            UserName = username;
            Domain = domain;
            GroupName = groupName;
            GroupDomain = groupDomain;
            FirstCall = firstCall;
        }

        public string UserName { get; set; }
        public bool FirstCall { get; set; }
        public string Domain { get; set; }
        public string GroupDomain { get; set; }
        public string GroupName { get; set; }
    }
}
