/*
 * Defines the XML shapes for aggregate operations, built for XmlSerializer. AggrVerifyStop,
 * AggrOptionsListInfo and AggrCreate derive from NaApi, and each passes its reply type as the
 * generic argument; each reply type derives from ApiResult. FilterAttrsInfo is a standalone
 * NaSerializable element made of optional flags. Every property only reads or writes a private
 * backing field. The one extra step is that setting a nullable value-type property also raises its
 * public Specified flag, which XmlSerializer checks before writing that element. The DiskInfo,
 * WarningCode and AggrOptionInfo arrays are each written as a named wrapper element with one child
 * per item.
 */
namespace GaldaLor.Filer.Aggr {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("filter-attrs-info", Namespace="", IsNullable=false)]
    public partial class FilterAttrsInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Each optional flag keeps its value in a private nullable bool and pairs it with a public
        /// bool named after the property plus Specified. XmlSerializer treats that companion as the
        /// switch for writing the element, and it sets the companion to true when the element is
        /// present on reading.
        /// </summary>
        private global::System.Nullable<bool> AllField;
        /// <summary>
        /// The flag is public because XmlSerializer only honours the Specified convention on public
        /// members. XmlIgnore keeps the flag from being written as an element of its own.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllSpecified;
        private global::System.Nullable<bool> IsCfoField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsCfoSpecified;
        private global::System.Nullable<bool> IsDrAuxiliaryField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDrAuxiliarySpecified;
        private global::System.Nullable<bool> IsDrPartnerField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDrPartnerSpecified;
        private global::System.Nullable<bool> IsLocalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsLocalSpecified;
        private global::System.Nullable<bool> IsPartnerField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPartnerSpecified;
        private global::System.Nullable<bool> IsSfoField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSfoSpecified;
        
        /// <summary>
        /// Example: if All is never assigned, AllSpecified stays false and no all element is
        /// written. Assigning All = false makes AllSpecified true, so the element is written with
        /// the text false.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("all", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<bool> All {
            get {
                return this.AllField;
            }
            // Any assignment raises the flag, including null. The only way to drop the element
            // again is to set AllSpecified back to false directly.
            set {
                this.AllField = value;
                this.AllSpecified = true;
            }
        }
        
        /// <summary>
        /// The wire name comes from the attribute string is-cfo, not from the property name.
        /// Renaming IsCfo leaves the XML unchanged, but editing the string changes what is sent and
        /// what is matched on reading.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-cfo", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<bool> IsCfo {
            get {
                return this.IsCfoField;
            }
            set {
                this.IsCfoField = value;
                this.IsCfoSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-dr-auxiliary", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<bool> IsDrAuxiliary {
            get {
                return this.IsDrAuxiliaryField;
            }
            set {
                // The value is stored before the flag is raised. Both happen in the same setter,
                // so a caller that only uses the property never sees the two out of step.
                this.IsDrAuxiliaryField = value;
                this.IsDrAuxiliarySpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-dr-partner", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<bool> IsDrPartner {
            get {
                return this.IsDrPartnerField;
            }
            set {
                this.IsDrPartnerField = value;
                this.IsDrPartnerSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-local", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<bool> IsLocal {
            get {
                return this.IsLocalField;
            }
            set {
                // IsLocal follows the same pairing as the other flags; IsLocalSpecified is the
                // only thing that decides whether is-local appears.
                this.IsLocalField = value;
                this.IsLocalSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-partner", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<bool> IsPartner {
            get {
                return this.IsPartnerField;
            }
            set {
                this.IsPartnerField = value;
                this.IsPartnerSpecified = true;
            }
        }
        
        /// <summary>
        /// The getter returns the stored value whatever IsSfoSpecified holds. After the flag is
        /// cleared by hand, a caller still reads the old value even though it will no longer be
        /// written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-sfo", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<bool> IsSfo {
            get {
                return this.IsSfoField;
            }
            set {
                this.IsSfoField = value;
                this.IsSfoSpecified = true;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("aggr-verify-stop", Namespace="", IsNullable=false)]
    public partial class AggrVerifyStop : global::GaldaLor.NaApi<global::GaldaLor.Filer.Aggr.AggrVerifyStopResult> {
        /// <summary>
        /// Holds the single aggregate name for aggr-verify-stop. As a string it needs no Specified
        /// flag, because XmlSerializer leaves out a null reference element under the default
        /// IsNullable of false.
        /// </summary>
        private string AggregateField;
        
        /// <summary>
        /// Unqualified form, together with the root's empty namespace, keeps the aggregate element
        /// free of any namespace prefix.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("aggregate", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Aggregate {
            get {
                return this.AggregateField;
            }
            set {
                this.AggregateField = value;
            }
        }
    }
    
    /// <summary>
    /// Adds no members of its own, so a reply to aggr-verify-stop is read only into whatever
    /// ApiResult declares. Its root element name results is shared with every other reply class
    /// here.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public class AggrVerifyStopResult : global::GaldaLor.ApiResult {
    }
    
    [System.Xml.Serialization.XmlRootAttribute("aggr-options-list-info", Namespace="", IsNullable=false)]
    public partial class AggrOptionsListInfo : global::GaldaLor.NaApi<global::GaldaLor.Filer.Aggr.AggrOptionsListInfoResult> {
        /// <summary>
        /// Has the same single aggregate element as AggrVerifyStop. What tells the two requests
        /// apart is the root name aggr-options-list-info and the NaApi type argument binding it to
        /// AggrOptionsListInfoResult.
        /// </summary>
        private string AggregateField;

        [System.Xml.Serialization.XmlElementAttribute("aggregate", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Aggregate {
            get {
                return this.AggregateField;
            }
            set {
                this.AggregateField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class AggrOptionsListInfoResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Options maps to an options wrapper whose children are aggr-option-info elements. For
        /// example, two entries are written as one options element holding two aggr-option-info
        /// children.
        /// </summary>
        private global::GaldaLor.Filer.Aggr.AggrOptionInfo[] OptionsField;
        
        /// <summary>
        /// A null array writes no options element at all, while an empty array writes an empty
        /// options element. On reading, an absent wrapper leaves the array null, so callers need a
        /// null check before iterating.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("options", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("aggr-option-info", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public global::GaldaLor.Filer.Aggr.AggrOptionInfo[] Options {
            get {
                return this.OptionsField;
            }
            set {
                this.OptionsField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("aggr-create", Namespace="", IsNullable=false)]
    public partial class AggrCreate : global::GaldaLor.NaApi<global::GaldaLor.Filer.Aggr.AggrCreateResult> {
        /// <summary>
        /// Request for aggr-create with a wide set of optional inputs. Strings and DiskInfo arrays
        /// are left out when null; each nullable bool or long has a Specified flag that its setter
        /// raises. The setters do not check that related options agree, for example Disks against
        /// DiskCount or MirrorDisks against IsMirrored.
        /// </summary>
        private string AggregateField;
        /// <summary>
        /// The private fields are listed alphabetically, matching the property order below. The
        /// Specified companions sit directly under the field they govern.
        /// </summary>
        private global::System.Nullable<bool> AllowMixedRpmField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllowMixedRpmSpecified;
        private global::System.Nullable<bool> AllowSameCarrierField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllowSameCarrierSpecified;
        /// <summary>
        /// AutobalanceState, BlockType and ChecksumStyle are plain strings with no check on their
        /// content. Any text, including an empty string, is written as given; only null omits the
        /// element.
        /// </summary>
        private string AutobalanceStateField;
        private string BlockTypeField;
        private string ChecksumStyleField;
        /// <summary>
        /// DiskCount and DiskSize are nullable 64-bit longs, so any long is stored as given, zero
        /// and negative values included. Only the Specified flag decides whether the number is
        /// sent.
        /// </summary>
        private global::System.Nullable<long> DiskCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskCountSpecified;
        private global::System.Nullable<long> DiskSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskSizeSpecified;
        /// <summary>
        /// DiskSizeWithUnit is a free-form string kept apart from the numeric DiskSize. Both can be
        /// set at once, and each is written on its own.
        /// </summary>
        private string DiskSizeWithUnitField;
        private string DiskTypeField;
        /// <summary>
        /// Disks and MirrorDisks are separate arrays, written under disks and mirror-disks. Both
        /// use disk-info as the child element name.
        /// </summary>
        private global::GaldaLor.Filer.Aggr.DiskInfo[] DisksField;
        private global::System.Nullable<bool> EncryptField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EncryptSpecified;
        private global::System.Nullable<bool> ExcludedFromAutobalanceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ExcludedFromAutobalanceSpecified;
        private global::System.Nullable<bool> ForceSparePoolField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSparePoolSpecified;
        private string HaPolicyField;
        private global::System.Nullable<bool> IgnorePoolChecksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IgnorePoolChecksSpecified;
        private global::System.Nullable<bool> IsMirroredField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsMirroredSpecified;
        private global::System.Nullable<bool> IsSnaplockField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSnaplockSpecified;
        private string LanguageCodeField;
        private global::GaldaLor.Filer.Aggr.DiskInfo[] MirrorDisksField;
        private global::System.Nullable<bool> PreCheckField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PreCheckSpecified;
        private global::System.Nullable<long> RaidSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RaidSizeSpecified;
        private string RaidTypeField;
        private global::System.Nullable<long> RpmField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RpmSpecified;
        private global::System.Nullable<bool> SimulateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SimulateSpecified;
        private string SnaplockTypeField;
        private string SparePoolField;
        private string StripingField;
        private string TypeField;
        
        /// <summary>
        /// The aggregate element name is shared with the two smaller requests above. Each class
        /// keeps its own backing field.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("aggregate", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Aggregate {
            get {
                return this.AggregateField;
            }
            set {
                this.AggregateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("allow-mixed-rpm", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<bool> AllowMixedRpm {
            get {
                return this.AllowMixedRpmField;
            }
            set {
                this.AllowMixedRpmField = value;
                this.AllowMixedRpmSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("allow-same-carrier", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<bool> AllowSameCarrier {
            get {
                return this.AllowSameCarrierField;
            }
            set {
                this.AllowSameCarrierField = value;
                this.AllowSameCarrierSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("autobalance-state", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AutobalanceState {
            get {
                return this.AutobalanceStateField;
            }
            set {
                this.AutobalanceStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("block-type", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BlockType {
            get {
                return this.BlockTypeField;
            }
            set {
                this.BlockTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("checksum-style", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ChecksumStyle {
            get {
                return this.ChecksumStyleField;
            }
            set {
                this.ChecksumStyleField = value;
            }
        }
        
        /// <summary>
        /// Example: DiskCount = 5 stores 5 and raises DiskCountSpecified, which produces a
        /// disk-count element with the text 5.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("disk-count", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> DiskCount {
            get {
                return this.DiskCountField;
            }
            set {
                this.DiskCountField = value;
                this.DiskCountSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("disk-size", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> DiskSize {
            get {
                return this.DiskSizeField;
            }
            set {
                this.DiskSizeField = value;
                this.DiskSizeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("disk-size-with-unit", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DiskSizeWithUnit {
            get {
                return this.DiskSizeWithUnitField;
            }
            set {
                this.DiskSizeWithUnitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("disk-type", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DiskType {
            get {
                return this.DiskTypeField;
            }
            set {
                this.DiskTypeField = value;
            }
        }
        
        /// <summary>
        /// Each DiskInfo in Disks becomes one disk-info child inside a single disks wrapper. Three
        /// entries, for example, give one disks element with three disk-info children, in array
        /// order.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("disks", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("disk-info", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public global::GaldaLor.Filer.Aggr.DiskInfo[] Disks {
            get {
                return this.DisksField;
            }
            set {
                this.DisksField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("encrypt", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<bool> Encrypt {
            get {
                return this.EncryptField;
            }
            set {
                this.EncryptField = value;
                this.EncryptSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("excluded-from-autobalance", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<bool> ExcludedFromAutobalance {
            get {
                return this.ExcludedFromAutobalanceField;
            }
            set {
                this.ExcludedFromAutobalanceField = value;
                this.ExcludedFromAutobalanceSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("force-spare-pool", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<bool> ForceSparePool {
            get {
                return this.ForceSparePoolField;
            }
            set {
                this.ForceSparePoolField = value;
                this.ForceSparePoolSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ha-policy", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HaPolicy {
            get {
                return this.HaPolicyField;
            }
            set {
                this.HaPolicyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ignore-pool-checks", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<bool> IgnorePoolChecks {
            get {
                return this.IgnorePoolChecksField;
            }
            set {
                this.IgnorePoolChecksField = value;
                this.IgnorePoolChecksSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-mirrored", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<bool> IsMirrored {
            get {
                return this.IsMirroredField;
            }
            set {
                this.IsMirroredField = value;
                this.IsMirroredSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-snaplock", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<bool> IsSnaplock {
            get {
                return this.IsSnaplockField;
            }
            set {
                this.IsSnaplockField = value;
                this.IsSnaplockSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("language-code", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LanguageCode {
            get {
                return this.LanguageCodeField;
            }
            set {
                this.LanguageCodeField = value;
            }
        }
        
        /// <summary>
        /// Uses the same item name as Disks but a different wrapper, mirror-disks. XmlSerializer
        /// can therefore keep the two lists apart on reading.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("mirror-disks", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("disk-info", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public global::GaldaLor.Filer.Aggr.DiskInfo[] MirrorDisks {
            get {
                return this.MirrorDisksField;
            }
            set {
                this.MirrorDisksField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("pre-check", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<bool> PreCheck {
            get {
                return this.PreCheckField;
            }
            set {
                this.PreCheckField = value;
                this.PreCheckSpecified = true;
            }
        }
        
        /// <summary>
        /// RaidSize and Rpm are nullable longs with Specified flags, like DiskCount. No range is
        /// enforced here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("raid-size", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> RaidSize {
            get {
                return this.RaidSizeField;
            }
            set {
                this.RaidSizeField = value;
                this.RaidSizeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("raid-type", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RaidType {
            get {
                return this.RaidTypeField;
            }
            set {
                this.RaidTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("rpm", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> Rpm {
            get {
                return this.RpmField;
            }
            set {
                this.RpmField = value;
                this.RpmSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("simulate", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<bool> Simulate {
            get {
                return this.SimulateField;
            }
            set {
                this.SimulateField = value;
                this.SimulateSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("snaplock-type", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SnaplockType {
            get {
                return this.SnaplockTypeField;
            }
            set {
                this.SnaplockTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("spare-pool", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SparePool {
            get {
                return this.SparePoolField;
            }
            set {
                this.SparePoolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("striping", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Striping {
            get {
                return this.StripingField;
            }
            set {
                this.StripingField = value;
            }
        }
        
        /// <summary>
        /// Inside this class the bare identifier Type refers to this property. That is why every
        /// reference to framework types in the file goes through the System alias or global::.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("type", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                this.TypeField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class AggrCreateResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Reply to aggr-create holding four lists read from the results element. Any list the
        /// reply leaves out stays null.
        /// </summary>
        private global::GaldaLor.Filer.Aggr.DiskInfo[] BadDisksField;
        private global::GaldaLor.Filer.Aggr.WarningCode[] PreCheckResultsField;
        private global::GaldaLor.Filer.Aggr.DiskInfo[] SelectedDisksField;
        private global::GaldaLor.Filer.Aggr.DiskInfo[] SelectedMirrorDisksField;
        
        [System.Xml.Serialization.XmlArrayAttribute("bad-disks", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("disk-info", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public global::GaldaLor.Filer.Aggr.DiskInfo[] BadDisks {
            get {
                return this.BadDisksField;
            }
            set {
                this.BadDisksField = value;
            }
        }
        /// <summary>
        /// PreCheckResults holds WarningCode items under warning-code children. The other three
        /// lists in this class all hold DiskInfo items named disk-info.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("pre-check-results", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("warning-code", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public global::GaldaLor.Filer.Aggr.WarningCode[] PreCheckResults {
            get {
                return this.PreCheckResultsField;
            }
            set {
                this.PreCheckResultsField = value;
            }
        }
        
        /// <summary>
        /// SelectedDisks and SelectedMirrorDisks come from separate wrappers, selected-disks and
        /// selected-mirror-disks. Their items share the disk-info element name.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("selected-disks", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("disk-info", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public global::GaldaLor.Filer.Aggr.DiskInfo[] SelectedDisks {
            get {
                return this.SelectedDisksField;
            }
            set {
                this.SelectedDisksField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("selected-mirror-disks", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("disk-info", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public global::GaldaLor.Filer.Aggr.DiskInfo[] SelectedMirrorDisks {
            get {
                return this.SelectedMirrorDisksField;
            }
            set {
                this.SelectedMirrorDisksField = value;
            }
        }
    }
}
