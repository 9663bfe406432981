/*
 * Maps one shelf-bay-port-info XML element for XmlSerializer: a bay number plus four text values
 * for the disk and port in that bay. Only the bay number carries a Specified flag; the strings are
 * plain pass-throughs.
 */
namespace GaldaLor.Filer.Ses
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Provides information about shelf bay port. (type vdm_shelf_bay_port_info)
    ///<para>Element List: </para><list type="bullet">
    /// <item>int bay_no</item>
    /// <item>string disk_name</item>
    /// <item>string disk_uid</item>
    /// <item>string port_designator</item>
    /// <item>string port_state</item>
    /// </list>
    /// </summary>
    
    [XmlRoot("shelf-bay-port-info")]
    public partial class ShelfBayPortInfo: NaSerializable
    {
        private int? BayNoField;
        /// <summary>
        /// Starts false, so bay-no is left out of serialized output until BayNo is assigned. The
        /// serializer also sets it when bay-no is read.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BayNoSpecified;
        private string DiskNameField;
        private string DiskUidField;
        private string PortDesignatorField;
        private string PortStateField;
        [XmlElement("bay-no")]
        public int? BayNo
        {
            get { return BayNoField; }
            set
            {
                BayNoField = value;
                // The flag is raised on every assignment, including null, so clearing the value
                // does not hide the element; BayNoSpecified must be reset to false for that.
                BayNoSpecified = true;
            }
        }
        [XmlElement("disk-name")]
        public string DiskName
        {
            get { return DiskNameField; }
            set { DiskNameField = value; }
        }
        [XmlElement("disk-uid")]
        public string DiskUid
        {
            get { return DiskUidField; }
            set { DiskUidField = value; }
        }
        [XmlElement("port-designator")]
        public string PortDesignator
        {
            get { return PortDesignatorField; }
            set { PortDesignatorField = value; }
        }
        [XmlElement("port-state")]
        public string PortState
        {
            get { return PortStateField; }
            set { PortStateField = value; }
        }
    }
}
