using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Helpers;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.RestApi.PlatformSafety
{
    /// <summary>
    /// Reads a signed message: decrypts CipherText with the platform's private key and checks
    /// SignatureText against the public key (the pair SettingsController.ChangeRSAKeys keeps in the
    /// master AppSetting rows KeyPv/KeyPb). Returns null when there are no keys or the check fails.
    /// </summary>
    public class Receiver
    {
        private readonly FlowsterMasterContext _flowsterMasterContext;

        public Receiver(FlowsterMasterContext flowsterMasterContext)
        {
            _flowsterMasterContext = flowsterMasterContext;
        }

        public string ExtractMessage(DigitalSignatureResult result)
        {
            var keyPb = _flowsterMasterContext.AppSetting.FirstOrDefault(x => x.Name == "KeyPb");
            var keyPv = _flowsterMasterContext.AppSetting.FirstOrDefault(x => x.Name == "KeyPv");
            if (keyPb == null || keyPv == null || result == null)
                return null;
            try
            {
                byte[] message;
                using (var rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(Decrypt.WithAES(keyPv.Value, Globals.GetString(Globals.lsb)));
                    message = rsa.Decrypt(Convert.FromBase64String(result.CipherText), false);
                }
                using (var rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(Decrypt.WithAES(keyPb.Value, Globals.GetString(Globals.lsb)));
                    if (!rsa.VerifyData(message, CryptoConfig.MapNameToOID("SHA256"), Convert.FromBase64String(result.SignatureText)))
                        return null;
                }
                return Encoding.UTF8.GetString(message);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
