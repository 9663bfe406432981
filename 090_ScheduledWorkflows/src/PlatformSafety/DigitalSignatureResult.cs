/*
 * Pairs a cipher text with its signature text as one result.
 */
namespace ScheduledWorkflows.PlatformSafety
{
    public class DigitalSignatureResult
    {
        public string CipherText { get; set; }

        public string SignatureText { get; set; }
    }
}
