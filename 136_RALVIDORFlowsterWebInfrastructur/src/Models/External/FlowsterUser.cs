/*
 * A user record with id, login name, email and display name, set through the four-argument
 * constructor or the properties.
 */
using System;

namespace RALVIDOR.Flowster.Web.Infrastructure.Models.External
{
    public class FlowsterUser
    {
        /// <summary>
        /// Leaves all four strings null.
        /// </summary>
        public FlowsterUser()
        {
        }

        public FlowsterUser(String id, String username, String email, String displayName)
        {
            this.Id = id;
            this.Username = username;
            this.Email = email;
            this.DisplayName = displayName;
        }

        public String Id { get; set; }
        public String Username { get; set; }
        public String Email { get; set; }
        public String DisplayName { get; set; }
    }
}
