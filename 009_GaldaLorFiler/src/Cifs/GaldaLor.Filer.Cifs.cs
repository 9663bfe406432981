/*
 * Defines the XML shapes for CIFS-related calls. CifsTopIterNext, CifsNbaliasNamesGet and
 * CifsBranchcacheHashStat derive from NaApi, each typed with the ApiResult subclass it reads back.
 * CifsTopInfo is the item type of CifsTopIterNextResult.CifsTop, and CifsSessionInfo is a
 * standalone NaSerializable element. Only the branchcache request and its reply use Specified
 * flags. Every other optional value here relies on null alone to mark absence.
 */
namespace GaldaLor.Filer.Cifs {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("cifs-top-iter-next", Namespace="", IsNullable=false)]
    public partial class CifsTopIterNext : global::GaldaLor.NaApi<global::GaldaLor.Filer.Cifs.CifsTopIterNextResult> {
        /// <summary>
        /// Maximum has no Specified companion, unlike the flags in the branchcache classes. Whether
        /// it is written depends only on the nullable value the caller assigns.
        /// </summary>
        private global::System.Nullable<long> MaximumField;
        /// <summary>
        /// Tag is a plain string sent as the tag element. The class leaves its content untouched
        /// and is silent when it is null.
        /// </summary>
        private string TagField;
        
        /// <summary>
        /// A nullable long, so any long is accepted with no lower or upper bound applied here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("maximum", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> Maximum {
            get {
                return this.MaximumField;
            }
            set {
                this.MaximumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tag", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class CifsTopIterNextResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Reply to cifs-top-iter-next carrying a list of CifsTopInfo and a records count. The two
        /// are stored independently, so nothing here makes Records match the array length.
        /// </summary>
        private global::GaldaLor.Filer.Cifs.CifsTopInfo[] CifsTopField;
        private global::System.Nullable<long> RecordsField;
        
        /// <summary>
        /// The list arrives as a cifs-top wrapper whose children are cifs-top-info elements. If the
        /// wrapper is absent, CifsTop stays null rather than becoming an empty array.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("cifs-top", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("cifs-top-info", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public global::GaldaLor.Filer.Cifs.CifsTopInfo[] CifsTop {
            get {
                return this.CifsTopField;
            }
            set {
                this.CifsTopField = value;
            }
        }
        
        /// <summary>
        /// Records is a nullable long; a reply without a records element leaves it null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("records", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> Records {
            get {
                return this.RecordsField;
            }
            set {
                this.RecordsField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("cifs-top-info", Namespace="", IsNullable=false)]
    public partial class CifsTopInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Holds one row of the CIFS top list as counters plus a user-info string. None of the
        /// counters has a Specified flag, so a missing element simply reads back as null.
        /// </summary>
        private global::System.Nullable<long> OpsPerSecField;
        private global::System.Nullable<long> ReadOpsField;
        private global::System.Nullable<long> ReadSizeField;
        private global::System.Nullable<long> SuspiciousPerSecField;
        private string UserInfoField;
        private global::System.Nullable<long> WriteOpsField;
        private global::System.Nullable<long> WriteSizeField;
        
        /// <summary>
        /// The rate and count values are stored exactly as read. No per-second value is worked out
        /// from the raw counts in this class.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ops-per-sec", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> OpsPerSec {
            get {
                return this.OpsPerSecField;
            }
            set {
                this.OpsPerSecField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("read-ops", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> ReadOps {
            get {
                return this.ReadOpsField;
            }
            set {
                this.ReadOpsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("read-size", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> ReadSize {
            get {
                return this.ReadSizeField;
            }
            set {
                this.ReadSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("suspicious-per-sec", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> SuspiciousPerSec {
            get {
                return this.SuspiciousPerSecField;
            }
            set {
                this.SuspiciousPerSecField = value;
            }
        }
        
        /// <summary>
        /// UserInfo is the only string member of CifsTopInfo and is copied from the element text as
        /// is.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("user-info", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UserInfo {
            get {
                return this.UserInfoField;
            }
            set {
                this.UserInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("write-ops", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> WriteOps {
            get {
                return this.WriteOpsField;
            }
            set {
                this.WriteOpsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("write-size", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> WriteSize {
            get {
                return this.WriteSizeField;
            }
            set {
                this.WriteSizeField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("cifs-session-info", Namespace="", IsNullable=false)]
    public partial class CifsSessionInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Describes one CIFS session as counts, host and user strings, and a nested list of
        /// VolumesListInfo.
        /// </summary>
        private global::System.Nullable<long> ChangeNotifiesField;
        private global::System.Nullable<long> DirsField;
        private global::System.Nullable<long> FilesField;
        /// <summary>
        /// HostIp is kept as a string, so no address parsing or validation happens when it is read
        /// or written.
        /// </summary>
        private string HostIpField;
        private string HostNameField;
        private global::System.Nullable<long> SharesField;
        private string UserField;
        /// <summary>
        /// VolumesList is the only collection in CifsSessionInfo. It stays null when the
        /// volumes-list wrapper is missing.
        /// </summary>
        private global::GaldaLor.Filer.Cifs.VolumesListInfo[] VolumesListField;
        
        [System.Xml.Serialization.XmlElementAttribute("change-notifies", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> ChangeNotifies {
            get {
                return this.ChangeNotifiesField;
            }
            set {
                this.ChangeNotifiesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dirs", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> Dirs {
            get {
                return this.DirsField;
            }
            set {
                this.DirsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("files", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> Files {
            get {
                return this.FilesField;
            }
            set {
                this.FilesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("host-ip", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HostIp {
            get {
                return this.HostIpField;
            }
            set {
                this.HostIpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("host-name", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HostName {
            get {
                return this.HostNameField;
            }
            set {
                this.HostNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("shares", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> Shares {
            get {
                return this.SharesField;
            }
            set {
                this.SharesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("user", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string User {
            get {
                return this.UserField;
            }
            set {
                this.UserField = value;
            }
        }
        /// <summary>
        /// Each entry is written as a volumes-list-info child inside one volumes-list wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("volumes-list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("volumes-list-info", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public global::GaldaLor.Filer.Cifs.VolumesListInfo[] VolumesList {
            get {
                return this.VolumesListField;
            }
            set {
                this.VolumesListField = value;
            }
        }
    }
    
    /// <summary>
    /// Request with no members of its own, so cifs-nbalias-names-get carries only what NaApi
    /// contributes. The class is not partial, unlike most of its neighbours.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("cifs-nbalias-names-get", Namespace="", IsNullable=false)]
    public class CifsNbaliasNamesGet : global::GaldaLor.NaApi<global::GaldaLor.Filer.Cifs.CifsNbaliasNamesGetResult> {
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class CifsNbaliasNamesGetResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Names come back as plain strings, one per nbalias-name-info child, with no wrapping
        /// type.
        /// </summary>
        private string[] NbaliasNamesField;
        
        /// <summary>
        /// An absent nbalias-names wrapper leaves NbaliasNames null, while an empty wrapper yields
        /// an empty array. Callers need to handle both.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("nbalias-names", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("nbalias-name-info", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public string[] NbaliasNames {
            get {
                return this.NbaliasNamesField;
            }
            set {
                this.NbaliasNamesField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("cifs-branchcache-hash-stat", Namespace="", IsNullable=false)]
    public partial class CifsBranchcacheHashStat : global::GaldaLor.NaApi<global::GaldaLor.Filer.Cifs.CifsBranchcacheHashStatResult> {
        /// <summary>
        /// Two optional include switches, each stored as a nullable bool with its own Specified
        /// flag.
        /// </summary>
        private global::System.Nullable<bool> IncludeFilesizeStatsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IncludeFilesizeStatsSpecified;
        private global::System.Nullable<bool> IncludeFlushStatsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IncludeFlushStatsSpecified;
        
        /// <summary>
        /// Example: setting IncludeFilesizeStats = true alone raises only
        /// IncludeFilesizeStatsSpecified. The request then carries include-filesize-stats and
        /// leaves out include-flush-stats.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("include-filesize-stats", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<bool> IncludeFilesizeStats {
            get {
                return this.IncludeFilesizeStatsField;
            }
            set {
                this.IncludeFilesizeStatsField = value;
                this.IncludeFilesizeStatsSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("include-flush-stats", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<bool> IncludeFlushStats {
            get {
                return this.IncludeFlushStatsField;
            }
            set {
                this.IncludeFlushStatsField = value;
                this.IncludeFlushStatsSpecified = true;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class CifsBranchcacheHashStatResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Every counter in this reply is a nullable long paired with a Specified flag. After
        /// reading, a flag that is still false shows the reply lacked that element, which tells a
        /// missing value apart from a zero.
        /// </summary>
        private global::System.Nullable<long> FilesizeMoreThan100mbField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FilesizeMoreThan100mbSpecified;
        /// <summary>
        /// The filesize-range fields are kept in alphabetical order of their property names, not in
        /// order of size. Any summing or ordering across buckets must be done by the caller.
        /// </summary>
        private global::System.Nullable<long> FilesizeRange0kbTo10kbField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FilesizeRange0kbTo10kbSpecified;
        private global::System.Nullable<long> FilesizeRange100kbTo250kbField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FilesizeRange100kbTo250kbSpecified;
        private global::System.Nullable<long> FilesizeRange10kbTo100kbField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FilesizeRange10kbTo100kbSpecified;
        private global::System.Nullable<long> FilesizeRange10mbTo100mbField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FilesizeRange10mbTo100mbSpecified;
        private global::System.Nullable<long> FilesizeRange1mbTo10mbField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FilesizeRange1mbTo10mbSpecified;
        private global::System.Nullable<long> FilesizeRange250kbTo1mbField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FilesizeRange250kbTo1mbSpecified;
        private global::System.Nullable<long> HashesFlashedPostFifthTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HashesFlashedPostFifthTimeoutSpecified;
        private global::System.Nullable<long> HashesFlashedPostFirstTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HashesFlashedPostFirstTimeoutSpecified;
        private global::System.Nullable<long> HashesFlashedPostFourthTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HashesFlashedPostFourthTimeoutSpecified;
        private global::System.Nullable<long> HashesFlashedPostSecondTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HashesFlashedPostSecondTimeoutSpecified;
        private global::System.Nullable<long> HashesFlashedPostThirdTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HashesFlashedPostThirdTimeoutSpecified;
        
        /// <summary>
        /// The element name filesize-more-than-100mb is matched exactly on reading. A reply using
        /// any other spelling leaves this value null and its Specified flag false.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("filesize-more-than-100mb", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> FilesizeMoreThan100mb {
            get {
                return this.FilesizeMoreThan100mbField;
            }
            set {
                this.FilesizeMoreThan100mbField = value;
                this.FilesizeMoreThan100mbSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("filesize-range-0kb-to-10kb", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> FilesizeRange0kbTo10kb {
            get {
                return this.FilesizeRange0kbTo10kbField;
            }
            set {
                this.FilesizeRange0kbTo10kbField = value;
                this.FilesizeRange0kbTo10kbSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("filesize-range-100kb-to-250kb", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> FilesizeRange100kbTo250kb {
            get {
                return this.FilesizeRange100kbTo250kbField;
            }
            set {
                this.FilesizeRange100kbTo250kbField = value;
                this.FilesizeRange100kbTo250kbSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("filesize-range-10kb-to-100kb", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> FilesizeRange10kbTo100kb {
            get {
                return this.FilesizeRange10kbTo100kbField;
            }
            set {
                this.FilesizeRange10kbTo100kbField = value;
                this.FilesizeRange10kbTo100kbSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("filesize-range-10mb-to-100mb", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> FilesizeRange10mbTo100mb {
            get {
                return this.FilesizeRange10mbTo100mbField;
            }
            set {
                this.FilesizeRange10mbTo100mbField = value;
                this.FilesizeRange10mbTo100mbSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("filesize-range-1mb-to-10mb", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> FilesizeRange1mbTo10mb {
            get {
                return this.FilesizeRange1mbTo10mbField;
            }
            set {
                this.FilesizeRange1mbTo10mbField = value;
                this.FilesizeRange1mbTo10mbSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("filesize-range-250kb-to-1mb", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> FilesizeRange250kbTo1mb {
            get {
                return this.FilesizeRange250kbTo1mbField;
            }
            set {
                this.FilesizeRange250kbTo1mbField = value;
                this.FilesizeRange250kbTo1mbSpecified = true;
            }
        }
        
        /// <summary>
        /// The hashes-flashed-post-…-timeout names are used as they stand. Each maps to one element
        /// and one flag, with no link to the others.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("hashes-flashed-post-fifth-timeout", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> HashesFlashedPostFifthTimeout {
            get {
                return this.HashesFlashedPostFifthTimeoutField;
            }
            set {
                this.HashesFlashedPostFifthTimeoutField = value;
                this.HashesFlashedPostFifthTimeoutSpecified = true;
            }
        }
        
        /// <summary>
        /// The setter raises HashesFlashedPostFirstTimeoutSpecified even when null is assigned, the
        /// same as every other counter in this class.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("hashes-flashed-post-first-timeout", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> HashesFlashedPostFirstTimeout {
            get {
                return this.HashesFlashedPostFirstTimeoutField;
            }
            set {
                this.HashesFlashedPostFirstTimeoutField = value;
                this.HashesFlashedPostFirstTimeoutSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("hashes-flashed-post-fourth-timeout", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> HashesFlashedPostFourthTimeout {
            get {
                return this.HashesFlashedPostFourthTimeoutField;
            }
            set {
                this.HashesFlashedPostFourthTimeoutField = value;
                this.HashesFlashedPostFourthTimeoutSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("hashes-flashed-post-second-timeout", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> HashesFlashedPostSecondTimeout {
            get {
                return this.HashesFlashedPostSecondTimeoutField;
            }
            set {
                this.HashesFlashedPostSecondTimeoutField = value;
                this.HashesFlashedPostSecondTimeoutSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("hashes-flashed-post-third-timeout", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> HashesFlashedPostThirdTimeout {
            get {
                return this.HashesFlashedPostThirdTimeoutField;
            }
            set {
                this.HashesFlashedPostThirdTimeoutField = value;
                this.HashesFlashedPostThirdTimeoutSpecified = true;
            }
        }
    }
}
