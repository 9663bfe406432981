/*
 * Request for the minimum LUN size for a given type string. The reply's min-size element maps to a
 * nullable decimal that stays null when absent.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Lun
{
    [XmlRoot("lun-get-minsize")]
    public class LunGetMinsize : NaApi<LunGetMinsizeResult>
    {
        [XmlElement("type")]
        public string Type { get; set; }
        
    }

    [XmlRoot("results")]
    public class LunGetMinsizeResult : ApiResult
    {
        [XmlElement("min-size")]
        public decimal? MinSize { get; set; }
        
    }
}
