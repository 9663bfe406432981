/*
 * Declares how directory handles are obtained: entries for a path, for the RootDSE or for a
 * configuration search root, and principal contexts for a domain, plus disposal of entries.
 */
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.AuthenticationService.Interfaces
{
    public interface ILdapConnectionService
    {
        /// <summary>
        /// Credentials default to empty strings and AuthenticationTypes.None when omitted.
        /// </summary>
        Task<DirectoryEntry> GetDirectoryEntry(string path, string username = "", string password = "", AuthenticationTypes authType = AuthenticationTypes.None);
        /// <summary>
        /// The default options combine Negotiate with SecureSocketLayer.
        /// </summary>
        Task<PrincipalContext> GetPrincipalContext(string DomainName, ContextOptions options = ContextOptions.Negotiate | ContextOptions.SecureSocketLayer, string username = "", string password = "");
        Task<DirectoryEntry> GetDirectoryEntryRootDSE(string name, string username, string password);
        Task<DirectoryEntry> GetConfigSearchRoot(string config);
        void DisposeDirectoryEntry(DirectoryEntry entry);
    }
}
