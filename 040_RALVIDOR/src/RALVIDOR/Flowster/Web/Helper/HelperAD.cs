using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Http;
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Helper
{
    /// <summary>
    /// Represents the HelperAD card helper class.
    /// </summary>
    public class HelperAD
    {

        /// <summary>
        /// Will create the search filter for ad Queries
        /// </summary>
        /// <param name="isSearch"></param>
        /// <param name="searchType"></param>
        /// <param name="attribute"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private string CreateFilter(bool isSearch, int searchType, string attribute, string value)
        {
            // searchType 1 means users, 2 groups and 3 both. Any other value leaves item1 empty,
            // so the filter then depends only on the value.
            string item1 = "";
            string filter = "";
            //Finds the Query Type
            if (searchType == 1)//Users
            {
                item1 = "(&(objectClass=user)(!(objectClass=computer)))";
            }

            if (searchType == 2) //Groups 
            {
                item1 = "(&(objectClass=group)(!(objectClass=computer)))";
            }


            if (searchType == 3) // Users or Groups
            {
                item1 = "(&(objectClass=user)(!(objectClass=computer)))(&(objectClass=group)(!(objectClass=computer)))";
            }


            //Will add OrganizationalUnit and container to the query type if it is not search
            if (!isSearch && !string.IsNullOrEmpty(item1))
            {
                item1 += "(objectClass=organizationalunit)(objectClass=container)";
            }

            //Several object classes are combined with an OR
            if (item1.Split('(').Length > 2)
            {
                item1 = item1.Insert(0, "(|");
                item1 += ")";
            }


            //Now we create the second item of the filter, the actual attribut/value. 
            string item2 = string.Empty;
            if (!string.IsNullOrEmpty(value))
            {
                // The value is escaped before the wildcards are added, so a '*' typed by the user
                // becomes \2a. The Replace below therefore strips only the two wildcards, which
                // turns the match for distinguishedName into an exact one.
                item2 = string.Format("({0}=*{1}*)", attribute, EscapeFilterValue(value));
                if ("distinguishedName" == attribute)
                {
                    item2 = item2.Replace("*", "");
                }
            }



            //This if establishes if we have a value to search with or not
            if (string.IsNullOrEmpty(item2))
            {
                if (item1 == "(objectClass = organizationalunit)(objectClass = container)")
                {
                    filter = string.Empty;
                }
                else
                {
                    filter = item1;
                }
            }
            else
            {
                // Example: searchType 1, search, attribute "sAMAccountName", value "ann" gives
                // (&(|(&(objectClass=user)(!(objectClass=computer))))(sAMAccountName=*ann*)).
                filter = string.Format("(&{0}{1})", item1, item2); //The two items join, this is where the filter comes together
            }
            return filter;
        }

        /// <summary>
        /// Escapes the special characters of an LDAP filter value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        private static string EscapeFilterValue(string value)
        {
            var builder = new StringBuilder();
            foreach (char c in value)
            {
                // Each special character becomes a backslash and its two-digit hex code, so "a*b"
                // becomes "a\2ab". The backslash is escaped too, so it cannot start a false
                // escape.
                switch (c)
                {
                    case '\\': builder.Append("\\5c"); break;
                    case '*': builder.Append("\\2a"); break;
                    case '(': builder.Append("\\28"); break;
                    case ')': builder.Append("\\29"); break;
                    case '\0': builder.Append("\\00"); break;
                    default: builder.Append(c); break;
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Searches the ad.
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <param name="value">The value.</param>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="attribute">The attribute.</param>
        /// <returns>Task.</returns>
        public async Task<GroupChildTreeItemViewModel> SearchAD(IUserService _userService, string domain, string value, int searchType, string attribute)
        {

            // "MACHINE" selects local accounts. If no domain with that FQDN is returned, dom is
            // null and reading LDAP throws.
            if (domain == "MACHINE")
            {
                var domains = await _userService.GetADDomains(true);
                var dom = domains.FirstOrDefault(x => x.FQDN == "MACHINE");

                var adDomain = dom;

                // Here the raw value is passed as Filter, not a built LDAP filter, and the search
                // type is carried in Username.
                DirectoryEntryVM entryVM = new DirectoryEntryVM
                {
                    Path = adDomain.LDAP,
                    Filter = value,
                    Username = searchType.ToString()
                };

                var entries = await _userService.GetDirectoryEntries(entryVM);
                var items =
                    from a in entries
                    select new GroupChildTreeItemViewModel
                    {
                        // Local entries have only a name, so it serves as both identifier and
                        // display name. NodeType gets a "Local" prefix.
                        Identifier = a.Name,
                        Domain = dom.ShortName,
                        DisplayName = a.Name,
                        Text = a.Name + (!string.IsNullOrWhiteSpace(a.DisplayName) ? "(" + a.DisplayName + ")" : ""),
                        NodeType = "Local" + a.SchemaClassName
                    };

                // Only the first item after sorting by Text is returned. The result is null when
                // nothing matched.
                items = items.OrderBy(o => o.Text).ToList();

                return items.FirstOrDefault();

            }
            else
            {
                var adDomain = await _userService.GetLDAPValue(domain);
                DirectoryEntryVM entryVM = new DirectoryEntryVM
                {
                    Path = adDomain.LDAP,
                    Username = adDomain.Username,
                    UseSSL = adDomain.UseSSL,
                    Password = adDomain.Password,
                    Filter = CreateFilter(true, searchType, attribute, value)
                };
                var entries = await _userService.GetDirectoryEntries(entryVM);
                var items =
                    from a in entries
                    select new GroupChildTreeItemViewModel
                    {
                        // Text is the account name, followed by the display name in brackets when
                        // one is present. For example, "svc01" with "Service" gives
                        // "svc01(Service)".
                        Identifier = a.SAMAccountName,
                        Domain = domain,
                        DisplayName = a.DisplayName,
                        Text = a.SAMAccountName + (!string.IsNullOrWhiteSpace(a.DisplayName) ? "(" + a.DisplayName + ")" : a.DisplayName),
                        NodeType = a.SchemaClassName
                    };

                items = items.OrderBy(o => o.Text).ToList();

                return items.FirstOrDefault();
            }
        }

    }
}
