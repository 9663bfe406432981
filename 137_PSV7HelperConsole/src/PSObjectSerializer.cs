/*
 * Turns a PSObject into PowerShell CliXml text with PSSerializer and logs it at debug level; any
 * exception gives back an empty string instead of propagating.
 */
using System;
using System.Management.Automation;

namespace PSV7HelperConsole
{
    public static class PSObjectSerializer
    {
        public static string Serialize(PSObject psObject, NLog.Logger logger)
        {
            try
            {
                string pSS = PSSerializer.Serialize(psObject);
                logger.Debug("Serialized PSObject: " + pSS);
                return pSS;
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }
    }
}
