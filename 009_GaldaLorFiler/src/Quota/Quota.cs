/*
 * Holds two XML-serializable records for quota data: QuotaUser carries an id, name and type, and
 * QuotaInfo describes one quota entry whose limits and usage figures are all kept as strings, with
 * its users nested as a QuotaUser array. Every accessor simply reads or writes its backing field,
 * with no Specified flags, parsing or validation, so values travel unchanged between the XML and
 * the caller.
 */
namespace GaldaLor.Filer.Quota
{
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using global::System.Net.Security;

    /// <summary>
    ///I18N STRINGS
    ///</summary>
    [XmlRoot("quota-user")]
    public partial class QuotaUser : NaSerializable {
        /// <summary>
        /// These three fields are plain strings with no Specified flags, so a null value is omitted
        /// from the serialized XML instead of being written as an empty element.
        /// </summary>
        private string QuotaUserIdField;
        private string QuotaUserNameField;
        private string QuotaUserTypeField;
    
        ///<summary>
        ///I18N STRINGS
        ///</summary>
        [XmlElement("quota-user-id")]
        public string QuotaUserId {
        get {
            return this.QuotaUserIdField;
        }
        set {
            this.QuotaUserIdField = value;
        }
        }
    
        ///<summary>
        ///I18N STRINGS
        ///</summary>
        [XmlElement("quota-user-name")]
        public string QuotaUserName {
        get {
            return this.QuotaUserNameField;
        }
        set {
            this.QuotaUserNameField = value;
        }
        }
    
        ///<summary>
        ///I18N STRINGS
        ///</summary>
        [XmlElement("quota-user-type")]
        public string QuotaUserType {
        get {
            return this.QuotaUserTypeField;
        }
        set {
            this.QuotaUserTypeField = value;
        }
        }
    }

    [XmlRoot("quota-info")]
    public partial class QuotaInfo : NaSerializable {
        /// <summary>
        /// Every limit and usage figure is kept as the raw text from the XML, so nothing here
        /// parses it or checks its range. A caller comparing DiskUsed against DiskLimit must
        /// convert both values first.
        /// </summary>
        private string DiskLimitField;
        private string DiskUsedField;
        private string FileLimitField;
        private string FilesUsedField;
        private string QtreeField;
        private string QuotaTargetField;
        private string QuotaTypeField;
        /// <summary>
        /// The setter keeps the array reference itself, so mutating the passed array afterwards
        /// also changes this object.
        /// </summary>
        private QuotaUser[] QuotaUsersField;
        private string SoftDiskLimitField;
        private string SoftFileLimitField;
        private string ThresholdField;
        private string VfilerField;
        private string VolumeField;
    
        [XmlElement("disk-limit")]
        public string DiskLimit {
        get {
            return this.DiskLimitField;
        }
        set {
            this.DiskLimitField = value;
        }
        }
    
        [XmlElement("disk-used")]
        public string DiskUsed {
        get {
            return this.DiskUsedField;
        }
        set {
            this.DiskUsedField = value;
        }
        }
    
        [XmlElement("file-limit")]
        public string FileLimit {
        get {
            return this.FileLimitField;
        }
        set {
            this.FileLimitField = value;
        }
        }
    
        [XmlElement("files-used")]
        public string FilesUsed {
        get {
            return this.FilesUsedField;
        }
        set {
            this.FilesUsedField = value;
        }
        }
    
        [XmlElement("qtree")]
        public string Qtree {
        get {
            return this.QtreeField;
        }
        set {
            this.QtreeField = value;
        }
        }
    
        [XmlElement("quota-target")]
        public string QuotaTarget {
        get {
            return this.QuotaTargetField;
        }
        set {
            this.QuotaTargetField = value;
        }
        }
    
        [XmlElement("quota-type")]
        public string QuotaType {
        get {
            return this.QuotaTypeField;
        }
        set {
            this.QuotaTypeField = value;
        }
        }
    
        /// <summary>
        /// These two attributes nest each user as a quota-user element inside a single quota-users
        /// wrapper. A null array drops the wrapper on output, and when reading, an absent wrapper
        /// leaves QuotaUsers null rather than an empty array.
        /// </summary>
        [XmlArrayItem("quota-user")]
        [XmlArray("quota-users")]
        public QuotaUser[] QuotaUsers {
        get {
            return this.QuotaUsersField;
        }
        set {
            this.QuotaUsersField = value;
        }
        }
    
        /// <summary>
        /// Soft limits are separate strings alongside the hard limits, and nothing here ensures
        /// that a soft value stays below its hard counterpart.
        /// </summary>
        [XmlElement("soft-disk-limit")]
        public string SoftDiskLimit {
        get {
            return this.SoftDiskLimitField;
        }
        set {
            this.SoftDiskLimitField = value;
        }
        }
    
        [XmlElement("soft-file-limit")]
        public string SoftFileLimit {
        get {
            return this.SoftFileLimitField;
        }
        set {
            this.SoftFileLimitField = value;
        }
        }
    
        [XmlElement("threshold")]
        public string Threshold {
        get {
            return this.ThresholdField;
        }
        set {
            this.ThresholdField = value;
        }
        }
    
        [XmlElement("vfiler")]
        public string Vfiler {
        get {
            return this.VfilerField;
        }
        set {
            this.VfilerField = value;
        }
        }
    
        /// <summary>
        /// The XmlSerializer writes elements in property declaration order, so volume comes out
        /// last; reordering these properties changes the element order of the produced XML.
        /// </summary>
        [XmlElement("volume")]
        public string Volume {
        get {
            return this.VolumeField;
        }
        set {
            this.VolumeField = value;
        }
        }
    }
}
