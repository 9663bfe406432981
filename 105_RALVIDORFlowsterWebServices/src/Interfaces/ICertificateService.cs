using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Interfaces
{
    /// <summary>
    /// Contract for certificates held in the database and in the certificate store. Some members
    /// return coded ints rather than bools. SaveCertificate returns 1, 2 or 3 for different
    /// outcomes, so callers must compare against those exact values.
    /// </summary>
    public interface ICertificateService
    {

        /// <summary>
        /// Returns the certificate entries as CertificateStore objects.
        /// </summary>
        Task<List<CertificateStore>> GetCertificatesList();

        /// <summary>
        /// Saves the certificate to the database and deletes the old one if exists
        /// </summary>
        /// <param name="namePassDays">Name, Password and Days of the cerificate creation</param>
        /// <returns>1 - info saved, 2 - user cert, 3 - cert saved</returns>
        Task<int> SaveCertificate(Tuple<string, string, int> namePassDays);

        /// <summary>
        /// Imports  a certificate into the certificate store
        /// </summary>
        /// <param name="thumbprint">The Thumbprint of the certificate</param>
        /// <returns>True or False, depending if the import is successfull</returns>
        Task<bool> ImportCertificateToStore(string thumbprint);

        /// <summary>
        /// Deletes a certificate from the certificate store
        /// </summary>
        /// <param name="thumbprint">The Thumbprint of the certificate</param>
        /// <returns>True or False, depending if the delete is successfull</returns>
        Task<bool> DeleteCertificate(string thumbprint);

        /// <summary>
        /// Imports a certificate
        /// </summary>
        /// <param name="namePassData">User cert, password (optional), and data as byte[] as Tuple</param>
        /// <returns>1 - successfull</returns>
        Task<int> ImportCertificate(Tuple<string, string, byte[]> namePassData);
    }
}
