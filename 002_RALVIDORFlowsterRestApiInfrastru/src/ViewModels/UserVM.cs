/*
 * User view with id, name, domain, admin flag and group names, filled by setters or one of three
 * constructors.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class UserVM
    {
        /// <summary>
        /// Leaves every property at its default, so GroupByUser is null, as it also is after the
        /// four-argument constructor.
        /// </summary>
        public UserVM() { }

        public UserVM(int userID, string username, string domain, bool isAdmin)
        {
            UserID = userID;
            Username = username;
            Domain = domain;
            IsAdmin = isAdmin;
        }

        /// <summary>
        /// Like the four-argument form, but also keeps the passed list reference itself, so later
        /// changes to that list show through GroupByUser.
        /// </summary>
        public UserVM(int userID, string username, string domain, bool isAdmin, List<string> groupByUser)
        {
            UserID = userID;
            Username = username;
            Domain = domain;
            IsAdmin = isAdmin;
            GroupByUser = groupByUser;
        }

        public int UserID { get; set; }
        public string Username { get; set; }
        public string Domain { get; set; }
        public bool IsAdmin { get; set; }
        public List<string> GroupByUser { get; set; }
    }
}
