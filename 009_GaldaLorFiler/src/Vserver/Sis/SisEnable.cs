/*
 * Defines the sis-enable and sis-disable requests, each carrying a single path string, and their
 * result classes, which have no members. The two request classes are built the same way and differ
 * only in root element name and paired result type.
 */
using System.Xml.Serialization;
using GaldaLor.Filer.Vserver.Sis;

namespace GaldaLor.Filer.Vserver.Sis
{
    [XmlRoot("sis-enable")]
    public partial class SisEnable : NaApi<SisEnableResult>
    {
        private string PathField;
        [XmlElement("path")]
        public string Path
        {
            get { return this.PathField; }
            set { this.PathField = value; }
        }
    }

    [XmlRoot("results")]
    public class SisEnableResult : ApiResult
    {
    }

    [XmlRoot("sis-disable")]
    public partial class SisDisable : NaApi<SisDisableResult>
    {
        private string PathField;
        [XmlElement("path")]
        public string Path
        {
            get { return this.PathField; }
            set { this.PathField = value; }
        }
    }

    [XmlRoot("results")]
    public class SisDisableResult : ApiResult
    {
    }
}
