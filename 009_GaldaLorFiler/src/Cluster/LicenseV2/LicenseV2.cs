using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;


namespace GaldaLor.Filer.Cluster.LicenseV2
{
// license-v2-list-info (Iter-able = False)
// Return version 2 license information.
    [XmlRoot("license-v2-list-info")]
    public class LicenseV2ListInfo : NaApi<LicenseV2ListInfoResult>
    {
    }
    /// <summary>
    /// The request declares no members, so it goes out as a bare root element. This reply is not
    /// paged, so the whole list arrives in one call.
    /// </summary>
    [XmlRoot("results")]
    public class LicenseV2ListInfoResult : ApiResult
    {
    /// <summary>
    /// <para>List of v2 license information.</para>
    /// </summary>
        [XmlArray("licenses")]
        [XmlArrayItem("license-v2-info")]
        public LicenseV2Info[] Licenses {
            // Each entry is a <license-v2-info> inside <licenses>. Null if the reply has no
            // licenses element.
            get { return this.licensesField; }
            set { this.licensesField = value; }
        }
        private LicenseV2Info[] licensesField;
    }
}
namespace GaldaLor.Filer.Cluster.LicenseV2
{
/// <summary>
/// <para>v2 license cleanup information</para>
/// </summary>
    [XmlRoot("license-v2-cleanup")]
    public class LicenseV2Cleanup : NaSerializable
    {
    
    /// <summary>
    /// <para>A simple text owner field for the license.</para>
    /// </summary>
    
        [XmlElement("owner")]
        public string Owner {
            // All four fields are plain strings. Null omits the element when writing and remains
            // null when a reply lacks it.
            get { return this.ownerField; }
            set { this.ownerField = value; }
        }
        private string ownerField;
    
    /// <summary>
    /// <para>Name of the software licensed for use.</para>
    /// </summary>
    
        [XmlElement("package")]
        public string Package {
            get { return this.packageField; }
            set { this.packageField = value; }
        }
        private string packageField;
    
    /// <summary>
    /// <para>A simple text reason field for the license.</para>
    /// </summary>
    
        [XmlElement("reason")]
        public string Reason {
            get { return this.reasonField; }
            set { this.reasonField = value; }
        }
        private string reasonField;
    
    /// <summary>
    /// <para>Software serial number.</para>
    /// </summary> 
        [XmlElement("serial-number")]
        public string SerialNumber {
            get { return this.serialNumberField; }
            set { this.serialNumberField = value; }
        }
        private string serialNumberField;
    }

}
