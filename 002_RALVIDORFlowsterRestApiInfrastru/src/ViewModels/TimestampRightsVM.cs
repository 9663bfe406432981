/*
 * Ties a list of timestamp ids to one category and one user, who is identified by id, username,
 * domain and admin flag.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class TimestampRightsVM
    {
        public List<int> TimestampIds { get; set; }
        public int CategoryID { get; set; }
        public int UserID { get; set; }
        public string Username { get; set; }
        public string Domain { get; set; }
        public bool IsAdmin { get; set; }
    }
}
