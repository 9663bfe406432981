/*
 * Links a user to a category, with the user's name and domain, an admin flag, two skip flags and,
 * optionally, the names of the user's groups.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class CategoryUserVM
    {
        /// <summary>
        /// CategoryId, UserId, Username and Domain are public fields, while the members after the
        /// constructors are properties.
        /// </summary>
        public int CategoryId;
        public int UserId;
        public string Username;
        public string Domain;
       
        public CategoryUserVM()
        {
        }

        /// <summary>
        /// Sets every member except the skip flags and GroupsByUser, which stay false and null;
        /// idGroupChild is stored as UserId.
        /// </summary>
        public CategoryUserVM(int idCategory, int idGroupChild, string username, string domain, bool isAdmin)
        {
            CategoryId = idCategory;
            UserId = idGroupChild;
            Username = username;
            Domain = domain;
            IsAdmin = isAdmin;
        }

        /// <summary>
        /// Same as the five-argument constructor, but also keeps a reference to the given
        /// groupsByUser list rather than a copy.
        /// </summary>
        public CategoryUserVM(int idCategory, int idGroupChild, string username, string domain, bool isAdmin, List<string> groupsByUser)
        {
            CategoryId = idCategory;
            UserId = idGroupChild;
            Username = username;
            Domain = domain;
            IsAdmin = isAdmin;
            GroupsByUser = groupsByUser;
        }

        public bool IsAdmin { get; set; }

        public bool SkipSource { get; set; }

        public bool SkipScreenshot { get; set; }

        public List<string> GroupsByUser { get; set; }        
    }
}
