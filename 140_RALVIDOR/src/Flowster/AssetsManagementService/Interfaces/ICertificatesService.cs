/*
 * Declares asynchronous certificate operations: saving a named, password-protected certificate's
 * bytes to the database, listing stored certificates, and importing or deleting one by thumbprint.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.AssetsManagementService.Interfaces
{
    public interface ICertificatesService
    {
        Task<int> SaveCertToDb(string certName, string password, byte[] certData);
        Task<List<CertificateStore>> GetCertificatesFromDb();
        Task<bool> ImportCertificateToStore(string thumbprint);
        Task<bool> DeleteCertificate(string thumbprint);
    }
}
