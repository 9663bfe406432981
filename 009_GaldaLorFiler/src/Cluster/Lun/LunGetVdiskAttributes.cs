using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Lun
{
    /// <summary>
    /// Given the LUN's serial number as input, retrieve additional information about the LUN, such as the path to the LUN.
    /// </summary>
    [XmlRoot("lun-get-vdisk-attributes")]
    public partial class LunGetVdiskAttributes : NaApi<LunGetVdiskAttributesResult>
    {
        private string SerialNumberField;
        /// <summary>
        /// SerialNumber is the only input. When null, the element is omitted and the request goes
        /// out without it.
        /// </summary>
        [ XmlElement("serial-number") ]
        public string SerialNumber 
        {
            get { return SerialNumberField; }
            set { SerialNumberField = value; }
        }
        
        public LunGetVdiskAttributes() : base()
        {
            
        }
    }

    /// <summary>
    /// Result of invoking the lun-get-vdisk-attributes api.
    /// </summary>
    [XmlRoot("results")]
    public partial class LunGetVdiskAttributesResult : ApiResult
    {
        private string FilerNameField;
        private string PathField;
        /// <summary>
        /// FilerName and Path are read as text only. Either one stays unassigned when its element
        /// is missing from the reply.
        /// </summary>
        [ XmlElement("filer-name") ]
        public string FilerName 
        {
            get { return FilerNameField; }
            set {FilerNameField = value; }
        }
        
        [ XmlElement("path") ]
        public string Path 
        {
            get { return PathField; }
            set {PathField = value; }
        }
        
    }
}
