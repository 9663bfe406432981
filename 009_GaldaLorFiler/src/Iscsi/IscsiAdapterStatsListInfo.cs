/*
 * Request naming one iSCSI adapter as a string. Its reply type declares no members, so no
 * statistics are read into typed fields.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Iscsi
{
    [XmlRoot("iscsi-adapter-stats-list-info")]
    public partial class IscsiAdapterStatsListInfo : NaApi<IscsiAdapterStatsListInfoResult>
    {
        private string IscsiAdapterField;
        [XmlElement("iscsi-adapter")]
        public string IscsiAdapter
        {
            get { return this.IscsiAdapterField; }
            set { this.IscsiAdapterField = value; }
        }
    }
}
