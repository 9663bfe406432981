/*
 * Looks up a LUN by serial number. The reply names the filer and the LUN path, and XmlSerializer
 * leaves either one null when its element is absent.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Lun
{
    [XmlRoot("lun-get-vdisk-attributes")]
    public class LunGetVdiskAttributes : NaApi<LunGetVdiskAttributesResult>
    {
        [XmlElement("serial-number")]
        public string SerialNumber { get; set; }
        
    }

    [XmlRoot("results")]
    public class LunGetVdiskAttributesResult : ApiResult
    {
        [XmlElement("filer-name")]
        public string FilerName { get; set; }
        
        [XmlElement("path")]
        public string Path { get; set; }
        
    }
}
