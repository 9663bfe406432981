/*
 * Keeps certificate bytes and their passwords as rows in FlowsterContext's CertificateStore table
 * and turns those rows back into X509Certificate2 objects. GetCertificateList reads every row
 * through GetCertificatesFromDb, decrypts each password with AES and loads the certificate.
 * ImportCertificateToStore and DeleteCertificate both build that full list and act on the first
 * entry whose thumbprint matches. SaveCertToDb stores the password exactly as given, so callers
 * must pass it already encrypted with the key GetCertificateList decrypts with.
 */
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Helpers;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Security.Cryptography.X509Certificates;

namespace RALVIDOR.Flowster.AssetsManagementService
{
    public class CertificatesService : ICertificatesService
    {
        /// <summary>
        /// Shared by reads and the delete; DeleteCertificate can remove Item2 directly because that
        /// entity was loaded by this same context.
        /// </summary>
        private FlowsterContext _flowsterContext;
        private ILoggingService _loggingService;

        public CertificatesService(FlowsterContext flowsterContext, ILoggingService loggingService)
        {
            _flowsterContext = flowsterContext;
            _loggingService = loggingService;
        }

        /// <summary>
        /// Saves certificate to database
        /// </summary>
        /// <param name="certName"></param>
        /// <param name="password"></param>
        /// <param name="certData"></param>
        /// <returns></returns>
        public async Task<int> SaveCertToDb(string certName, string password, byte[] certData)
        {
            try
            {
                var certItem = new CertificateStore {
                    CertName = certName,
                    CertPassword = password,
                    CertContent = certData
                };

                _flowsterContext.CertificateStore.Add(certItem);
                await _flowsterContext.SaveChangesAsync();

                // Id is read only after SaveChangesAsync, so any key assigned during the save is
                // what gets returned.
                return certItem.Id;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("SaveCertToDb()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Gets certificates from database
        /// </summary>
        /// <returns></returns>
        public async Task<List<CertificateStore>> GetCertificatesFromDb()
        {
            try
            {
                // Loads every row with its full certificate content in one query; there is no
                // filtering here.
                var retVal = _flowsterContext.CertificateStore.ToList();
                return retVal;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetCertificatesFromDb()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Imports certificate to system store
        /// </summary>
        /// <param name="thumbprint"></param>
        /// <returns></returns>
        public async Task<bool> ImportCertificateToStore(string thumbprint)
        {
            try
            {
                var certList = await GetCertificateList();
                // Thumbprint comparison is an exact, case-sensitive string match against
                // X509Certificate2.Thumbprint, which is upper-case hex, so a lower-case argument
                // finds nothing.
                var certference = certList.FirstOrDefault(x => x.Item1.Thumbprint == thumbprint);

                if (certference != null)
                {
                    using (X509Store x509Store = new X509Store(StoreName.My, StoreLocation.LocalMachine))
                    {
                        // Opening the LocalMachine store for writing requires write access to it;
                        // if Open throws, the catch below logs and rethrows.
                        x509Store.Open(OpenFlags.ReadWrite);
                        x509Store.Add(certference.Item1);
                        x509Store.Close();
                    }
                }

                // Returns true whether or not a matching certificate was found; failures show up
                // only as exceptions.
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ImportCertificateToStore()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Gets certficates list with x509certifcates
        /// </summary>
        /// <returns></returns>
        public async Task<List<Tuple<X509Certificate2, CertificateStore>>> GetCertificateList()
        {
            var retVal = new List<Tuple<X509Certificate2, CertificateStore>>();

            List<CertificateStore> certificatesFromDb = await GetCertificatesFromDb();

            foreach (CertificateStore item in certificatesFromDb)
            {
                // The AES key comes from Globals; a row whose password was not encrypted with that
                // key fails here.
                var pass = Decrypt.WithAES(item.CertPassword, Globals.GetString(Globals.lsb));

                // PersistKeySet keeps the private key after this object is gone, which the key of
                // a certificate added to the machine store needs; MachineKeySet places it in the
                // machine key store and Exportable allows exporting it.
                var x509Certificate2 = new X509Certificate2(item.CertContent,
                    pass,
                    X509KeyStorageFlags.Exportable | X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.PersistKeySet);

                // Any row that fails to decrypt or load throws out of this loop and aborts the
                // whole list; this method has no catch, so logging happens only in its callers.
                retVal.Add(new Tuple<X509Certificate2, CertificateStore>(x509Certificate2, item));
            }

            return retVal;
        }

        /// <summary>
        /// Deletes certificate from database if present
        /// </summary>
        /// <param name="thumbprint"></param>
        /// <returns></returns>
        public async Task<bool> DeleteCertificate(string thumbprint)
        {
            try
            {
                var certList = await GetCertificateList();
                var certference = certList.FirstOrDefault(x => x.Item1.Thumbprint == thumbprint);

                if (certference != null)
                {
                    // Removes only the first matching row, even if several rows hold the same
                    // certificate.
                    _flowsterContext.CertificateStore.Remove(certference.Item2);
                    await _flowsterContext.SaveChangesAsync();
                }

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("DeleteCertificate()", ex);
                throw ex;
            }
        }
    }
}
