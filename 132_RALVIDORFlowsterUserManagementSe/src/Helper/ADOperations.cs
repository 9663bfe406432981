/*
 * Copies a fixed set of Active Directory attributes from a DirectoryEntry onto the
 * CustomDirectoryEntryDto passed to the constructor. Each attribute is read only when it is
 * present and holds at least one value, and only its first value is taken, as a string. Otherwise
 * the matching DTO field is set to an empty string, so none of these fields is left null. The
 * manager attribute is also cut down to a short name, and the presence of direct reports sets a
 * flag.
 */
using RALVIDOR.Flowster.AuthenticationService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Primitives;
using System;
using System.DirectoryServices;
using System.Linq;

namespace RALVIDOR.Flowster.UserManagementService.Helper
{
    public class ADOperations
    {
        /// <summary>
        /// The caller's DTO, which GetProperties writes into. The caller sees the changes through
        /// the same object.
        /// </summary>
        CustomDirectoryEntryDto _entry;

        public ADOperations(CustomDirectoryEntryDto entry)
        {
            _entry = entry;
        }

        /// <summary>
        /// Assigns every field below on every call, either from the entry or as an empty string or
        /// false. Values left over from an earlier load are therefore always replaced.
        /// </summary>
        public void GetProperties(DirectoryEntry result)
        {
            // All three checks must pass. An attribute that exists but has no values is treated
            // the same as a missing one.
            if (result.Properties.Contains("DisplayName") && result.Properties["DisplayName"] != null && result.Properties["DisplayName"].Count > 0)
            {
                _entry.DisplayName = result.Properties["DisplayName"][0].ToString();
            }
            else
            {
                _entry.DisplayName = "";
            }
            if (result.Properties.Contains("Department") && result.Properties["Department"] != null && result.Properties["Department"].Count > 0)
            {
                _entry.Department = result.Properties["Department"][0].ToString();
            }
            else
            {
                _entry.Department = "";
            }
            if (result.Properties.Contains("GivenName") && result.Properties["GivenName"] != null && result.Properties["GivenName"].Count > 0)
            {
                _entry.FirstName = result.Properties["GivenName"][0].ToString();
            }
            else
            {
                _entry.FirstName = "";
            }
            if (result.Properties.Contains("mail") && result.Properties["mail"] != null && result.Properties["mail"].Count > 0)
            {
                _entry.Email = result.Properties["mail"][0].ToString();
            }
            else
            {
                _entry.Email = "";
            }
            if (result.Properties.Contains("Description") && result.Properties["Description"] != null && result.Properties["Description"].Count > 0)
            {
                _entry.Description = result.Properties["Description"][0].ToString();
            }
            else
            {
                _entry.Description = "";
            }
            if (result.Properties.Contains("Company") && result.Properties["Company"] != null && result.Properties["Company"].Count > 0)
            {
                _entry.Company = result.Properties["Company"][0].ToString();
            }
            else
            {
                _entry.Company = "";
            }

            // The entry's own distinguished name is stored separately from the Path copied by the
            // extension method.
            if (result.Properties.Contains("DistinguishedName") && result.Properties["DistinguishedName"] != null && result.Properties["DistinguishedName"].Count > 0)
            {
                _entry.DistinguishedName = result.Properties["DistinguishedName"][0].ToString();
            }
            else
            {
                _entry.DistinguishedName = "";
            }

            if (result.Properties.Contains("Title") && result.Properties["Title"] != null && result.Properties["Title"].Count > 0)
            {
                _entry.Title = result.Properties["Title"][0].ToString();
            }
            else
            {
                _entry.Title = "";
            }
            // The office attribute is stored as Branch.
            if (result.Properties.Contains("physicalDeliveryOfficeName") && result.Properties["physicalDeliveryOfficeName"] != null && result.Properties["physicalDeliveryOfficeName"].Count > 0)
            {
                _entry.Branch = result.Properties["physicalDeliveryOfficeName"][0].ToString();
            }
            else
            {
                _entry.Branch = "";
            }
            if (result.Properties.Contains("SAMAccountName") && result.Properties["SAMAccountName"] != null && result.Properties["SAMAccountName"].Count > 0)
            {
                _entry.SAMAccountName = result.Properties["SAMAccountName"][0].ToString();
            }
            else
            {
                _entry.SAMAccountName = "";
            }
            if (result.Properties.Contains("manager") && result.Properties["manager"] != null && result.Properties["manager"].Count > 0)
            {
                // Keeps the manager's full distinguished name unchanged. The short form is built
                // below.
                _entry.ManagerDistingName = result.Properties["Manager"][0].ToString();

                string temp2 = result.Properties["manager"][0].ToString();
                // Takes the first comma-separated part and drops its first three characters, which
                // assumes a three-character prefix such as CN=. For example, "CN=Jane
                // Doe,OU=Staff,DC=corp" gives "Jane Doe".
                temp2 = temp2.Split(new char[] { ',' })[0].ToString();
                _entry.Manager = temp2.Substring(3, temp2.Length - 3);
            }
            else
            {
                // Without a manager attribute, both manager fields are cleared together.
                _entry.ManagerDistingName = "";
                _entry.Manager = "";
            }

            // Any value in DirectReports marks the user as a manager. The reports themselves are
            // not read.
            if (result.Properties.Contains("DirectReports") && result.Properties["DirectReports"] != null && result.Properties["DirectReports"].Count > 0)
            {
                _entry.IsManager = true;
            }
            else
            {
                _entry.IsManager = false;
            }
        }
    }
}
