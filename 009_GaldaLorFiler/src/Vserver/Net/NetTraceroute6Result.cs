using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Net
{
    /// <summary>
    /// Results for the <see cref="GaldaLor.Filer.Vserver.Net.NetTraceroute6"/> ZAPI.
    /// </summary>
    [XmlRoot("results")]
    public partial class NetTraceroute6Result : ApiResult
    {
        private string RawOutputField;
        /// <summary>
        /// Raw Output
        /// </summary>
        [XmlElement("raw-output")]
        public string RawOutput
        {
            // Unparsed text of the whole trace; callers extract hops themselves. Null when the
            // element is absent.
            get { return RawOutputField; }
            set { RawOutputField = value; }
        }
    }
}
