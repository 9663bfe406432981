/*
 * Request naming one FCP adapter by string for a statistics reset. Its reply type declares no
 * fields.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Fcp
{
    [XmlRoot("fcp-adapter-reset-stats")]
    public partial class FcpAdapterResetStats : NaApi<FcpAdapterResetStatsResult>
    {
        private string FcpAdapterField;
        [XmlElement("fcp-adapter")]
        public string FcpAdapter
        {
            get { return this.FcpAdapterField; }
            set { this.FcpAdapterField = value; }
        }
    }
}
