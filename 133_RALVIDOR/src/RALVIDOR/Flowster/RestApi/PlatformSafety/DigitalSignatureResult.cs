namespace RALVIDOR.Flowster.RestApi.PlatformSafety
{
    /// <summary>
    /// Pairs an encrypted payload with its signature, both held as text (the headers CipherText
    /// and SignatureText the scheduler, Designer and web apps send).
    /// </summary>
    public class DigitalSignatureResult
    {
        public string CipherText { get; set; }

        public string SignatureText { get; set; }
    }
}
