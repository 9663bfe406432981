/*
 * Request with no parameters that returns a version string and a clustered flag.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.System
{
    /// <summary>
    /// Returns the GaldaLor system version
    /// </summary>
    [XmlRoot("system-get-version")]
    public class SystemGetVersion : NaApi<SystemGetVersionResult>
    {
    }

    [XmlRoot("results")]
    public class SystemGetVersionResult : ApiResult
    {
        /// <summary>
        /// This is nullable, so a missing is-clustered element stays null instead of reading as
        /// false.
        /// </summary>
        [XmlElement("is-clustered")]
        public bool? IsClustered { get; set; }

        [XmlElement("version")]
        public string Version { get; set; }
    }
}
