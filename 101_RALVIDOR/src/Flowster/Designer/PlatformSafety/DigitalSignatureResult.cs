/*
 * Holds a cipher text and its signature text as two strings.
 */
namespace RALVIDOR.Flowster.Designer.PlatformSafety
{
    public class DigitalSignatureResult
    {
        public string CipherText { get; set; }
        public string SignatureText { get; set; }
    }
}
