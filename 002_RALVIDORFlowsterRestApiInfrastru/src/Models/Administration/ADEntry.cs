/*
 * Two plain DTOs for directory searches. ADEntrySearchVM bundles a directory entry with a filter
 * string and an integer search scope. CustomDirectoryEntryDto holds both an entry's user
 * attributes and the root, credentials, path and SSL flag given for the entry.
 */
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration
{
    public class ADEntrySearchVM
    {
        public CustomDirectoryEntryDto DirectoryEntry { get; set; }
        public string Filter { get; set; }
        /// <summary>
        /// Any int is accepted, and nothing here checks its range.
        /// </summary>
        public int SearchScope { get; set; }
    }

    public class CustomDirectoryEntryDto
    {
        public string DisplayName { get; set; }
        public string Email { get; set; }
        public string Manager { get; set; }
        public string Department { get; set; }
        public string DistinguishedName { get; set; }
        public string Title { get; set; }
        public string Branch { get; set; }
        public string ManagerDistingName { get; set; }
        public string SAMAccountName { get; set; }
        public bool IsManager { get; set; }
        public string FirstName { get; set; }
        public string Company { get; set; }
        public string Description { get; set; }

        public string EntryRoot { get;  set; }
        public string EntryUsername { get; set; }
        public string EntryPassword { get; set; }
        public string SchemaClassName { get; set; }
        public string Path { get; set; }
        public string Name { get; set; }
        public bool UseSSL { get; set; }


    }
}
