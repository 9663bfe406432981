/*
 * Fills a directory DTO from an Active Directory entry. It chooses how to bind from the DTO's root
 * and credentials, then copies the entry's path, name and schema class onto the DTO. Finally it
 * hands the DTO to ADOperations, which copies the user attributes onto it.
 */
using RALVIDOR.Flowster.AuthenticationService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.UserManagementService.Helper;
using System.DirectoryServices;

namespace RALVIDOR.Flowster.UserManagementService.Extensions
{
    /// <summary>
    /// Extensions for dealing with user objects
    /// </summary>
    public static class UserOperationsExtensions
    {
        /// <summary>
        /// Changes the DTO in place. The connection service is used only when both a root and a
        /// username are set.
        /// </summary>
        public static void LoadDirectoryEntryProperties(this CustomDirectoryEntryDto directoryEntry, ILdapConnectionService _ldapConnectionService)
        {
            DirectoryEntry entry = null;
            // With no root, the code binds to a default DirectoryEntry. With a root but no
            // username, it binds to that root without passing any credentials.
            if (string.IsNullOrWhiteSpace(directoryEntry.EntryRoot))
            {
                entry = new DirectoryEntry();
            }
            else
            {
                if (string.IsNullOrWhiteSpace(directoryEntry.EntryUsername))
                {
                    entry = new DirectoryEntry(directoryEntry.EntryRoot);
                }
                else
                {
                    // UseSSL selects Secure authentication and anything else selects None. The
                    // returned task is waited on synchronously through Result.
                    if (directoryEntry.UseSSL)
                    {
                        entry = _ldapConnectionService.GetDirectoryEntry(directoryEntry.EntryRoot, directoryEntry.EntryUsername, directoryEntry.EntryPassword, AuthenticationTypes.Secure).Result;
                    }
                    else
                    {
                        entry = _ldapConnectionService.GetDirectoryEntry(directoryEntry.EntryRoot, directoryEntry.EntryUsername, directoryEntry.EntryPassword, AuthenticationTypes.None).Result;
                    }
                }
            }

            // These three values come from the bound entry itself, while the attribute values are
            // filled in afterwards by GetProperties.
            directoryEntry.Path = entry.Path;
            directoryEntry.Name = entry.Name;
            directoryEntry.SchemaClassName = entry.SchemaClassName;
            ADOperations aDOperations = new ADOperations(directoryEntry);
            aDOperations.GetProperties(entry);
        }
    }
}
