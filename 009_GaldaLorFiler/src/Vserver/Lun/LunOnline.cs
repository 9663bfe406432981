/*
 * Request to bring the LUN at Path online, with an optional force element. The reply adds nothing
 * to ApiResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Lun
{
    [XmlRoot("lun-online")]
    public partial class LunOnline : NaApi<LunOnlineResult>
    {
        private bool? ForceField;
        /// <summary>
        /// force is serialized only after Force is set, because the setter raises this flag.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        [XmlElement("force")]
        public bool? Force
        {
            get { return ForceField; }
            set
            {
                ForceField = value;
                ForceSpecified = true;
            }
        }
        
        [XmlElement("path")]
        public string Path { get; set; }
        
    }

    [XmlRoot("results")]
    public class LunOnlineResult : ApiResult {}
}
