/*
 * Maps calls and their replies onto classes that System.Xml.Serialization.XmlSerializer writes and
 * reads, grouped by namespace into network, name-service, name-mapping, LUN, LDAP, job and iSCSI
 * areas. Each call class derives from GaldaLor.NaApi with its reply class as the generic argument,
 * and names its call element through XmlRoot. Every reply class derives from GaldaLor.ApiResult
 * under the shared root results, so only that generic pairing tells which reply type belongs to
 * which call. The GaldaLor.NaSerializable classes hold record data under roots of their own. Some
 * optional value members have XmlIgnore'd bool Specified companions that their setters switch on,
 * so members never assigned stay out of the XML.
 */
namespace GaldaLor.Filer.Vserver.Net {
    using System = global::System;
    using global::System.Xml.Serialization;
    

    [XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class NetHostsGetIterResult : GaldaLor.ApiResult {
        /// <summary>
        /// Stays null when a reply has no attributes-list element at all, while a wrapper with no
        /// children gives a zero-length array, so a reader has to check for null before iterating.
        /// </summary>
        private GaldaLor.Filer.Vserver.Net.HostsInfo[] attributesListField;
        private string nextTagField;
        /// <summary>
        /// System.Nullable resolves through this namespace's using alias to global::System, so no
        /// System name nested under GaldaLor can capture it. Being nullable, a reply without
        /// num-records reads back as null rather than 0, and this reply type gives it no Specified
        /// flag.
        /// </summary>
        private System.Nullable<long> numRecordsField;
        
        /// <summary>
        /// XmlArray names the wrapper element and XmlArrayItem names each child, so the XML nests
        /// as one attributes-list holding one hosts-info element per HostsInfo in the array.
        /// </summary>
        [XmlArrayAttribute("attributes-list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItemAttribute("hosts-info", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public GaldaLor.Filer.Vserver.Net.HostsInfo[] AttributesList {
            get {
                // Returns the stored array reference itself, so a caller that changes an element
                // through it changes this object's data as well.
                return this.attributesListField;
            }
            set {
                // Keeps the caller's array reference as given, with no copy and no null check.
                this.attributesListField = value;
            }
        }
        
        /// <summary>
        /// Kept as an opaque string with the same type as the Tag members of the iterating calls in
        /// this file; nothing here parses, trims or checks it.
        /// </summary>
        [XmlElementAttribute("next-tag", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NextTag {
            get {
                // A null value here means the reply had no next-tag element.
                return this.nextTagField;
            }
            set {
                this.nextTagField = value;
            }
        }
        
        [XmlElementAttribute("num-records", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<long> NumRecords {
            get {
                // Returns null, not 0, when num-records was absent, so callers must not treat a
                // missing count as an empty result.
                return this.numRecordsField;
            }
            set {
                this.numRecordsField = value;
            }
        }
    }
    
    [XmlRootAttribute("net-dns-get-iter", Namespace="", IsNullable=false)]
    public partial class NetDnsGetIter : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Net.NetDnsGetIterResult> {
        /// <summary>
        /// XmlIgnore keeps this flag itself out of the XML. XmlSerializer finds it by its name,
        /// writes max-records only while it is true, and sets it to true when it reads a
        /// max-records element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        /// <summary>
        /// Same NetDnsInfo type as Query, so one call carries two instances of one record type, one
        /// under desired-attributes and one under query; this class neither compares nor links
        /// them.
        /// </summary>
        private GaldaLor.Filer.Vserver.Net.NetDnsInfo desiredAttributesField;
        
        private System.Nullable<long> maxRecordsField;
        
        private GaldaLor.Filer.Vserver.Net.NetDnsInfo queryField;
        
        /// <summary>
        /// A Tag left null produces no tag element, because a null reference member under
        /// XmlElement without IsNullable is simply skipped on output.
        /// </summary>
        private string tagField;
        
        /// <summary>
        /// Form Unqualified, together with the empty Namespace on the root, keeps every child
        /// element free of any XML namespace.
        /// </summary>
        [XmlElementAttribute("desired-attributes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GaldaLor.Filer.Vserver.Net.NetDnsInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                // Stores the reference given; a NetDnsInfo changed after assignment changes what
                // this call serializes.
                this.desiredAttributesField = value;
            }
        }
        
        [XmlElementAttribute("max-records", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<long> MaxRecords {
            get {
                return this.maxRecordsField;
            }
            set {
                this.maxRecordsField = value;
                // Set on every assignment, null included: after MaxRecords = 100 the flag is true
                // and max-records is written, and after MaxRecords = null it stays true. A fresh
                // instance keeps it false, so max-records is left out. Resetting the public flag
                // to false by hand is the only way to drop an assigned value from the output
                // again.
                this.MaxRecordsSpecified = true;
            }
        }
        
        [XmlElementAttribute("query", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GaldaLor.Filer.Vserver.Net.NetDnsInfo Query {
            get {
                return this.queryField;
            }
            set {
                // Query has no Specified flag; leaving it null is what keeps the query element
                // out.
                this.queryField = value;
            }
        }
        
        [XmlElementAttribute("tag", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
    }
    
    [XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class NetDnsGetIterResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// Items arrive as net-dns-info children of attributes-list and use the same NetDnsInfo
        /// type the call takes for query and desired-attributes, so a record read here can be set
        /// as a later filter unchanged.
        /// </summary>
        private GaldaLor.Filer.Vserver.Net.NetDnsInfo[] attributesListField;
        
        private string nextTagField;
        
        /// <summary>
        /// Read back as null when the reply omits num-records; nothing here checks it against the
        /// length of AttributesList.
        /// </summary>
        private System.Nullable<long> numRecordsField;
        
        [XmlArrayAttribute("attributes-list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItemAttribute("net-dns-info", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public GaldaLor.Filer.Vserver.Net.NetDnsInfo[] AttributesList {
            get {
                // Null when the reply carried no attributes-list wrapper, empty when the wrapper
                // had no net-dns-info children.
                return this.attributesListField;
            }
            set {
                this.attributesListField = value;
            }
        }
        
        [XmlElementAttribute("next-tag", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NextTag {
            get {
                return this.nextTagField;
            }
            set {
                // Written by XmlSerializer when reading a reply; left null when next-tag is
                // missing.
                this.nextTagField = value;
            }
        }
        
        [XmlElementAttribute("num-records", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<long> NumRecords {
            get {
                return this.numRecordsField;
            }
            set {
                this.numRecordsField = value;
            }
        }
    }
    
    [XmlRootAttribute("net-ddns-modify", Namespace="", IsNullable=false)]
    public partial class NetDdnsModify : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Net.NetDdnsModifyResult> {
        /// <summary>
        /// One flag for each nullable bool member; DomainName needs none because a null string is
        /// already omitted, and Ttl has none.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEnabledSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseSecureSpecified;
        
        /// <summary>
        /// A null DomainName writes no domain-name element, while an empty string writes an empty
        /// one, so the two are not the same to the receiver.
        /// </summary>
        private string domainNameField;
        
        private System.Nullable<bool> isEnabledField;
        
        /// <summary>
        /// Plain long with no Specified companion, so nothing in this class can leave ttl out: a
        /// Ttl never assigned holds 0, long's default, and that 0 is what is sent.
        /// </summary>
        private long ttlField;
        
        private System.Nullable<bool> useSecureField;
        
        [XmlElementAttribute("domain-name", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DomainName {
            get {
                return this.domainNameField;
            }
            set {
                this.domainNameField = value;
            }
        }
        
        [XmlElementAttribute("is-enabled", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<bool> IsEnabled {
            get {
                return this.isEnabledField;
            }
            set {
                this.isEnabledField = value;
                // A nullable bool here has three caller-visible states: never assigned (flag
                // false, element omitted), assigned true or false (flag true, value written), and
                // assigned null (flag true while the value is null).
                this.IsEnabledSpecified = true;
            }
        }
        
        [XmlElementAttribute("ttl", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long Ttl {
            get {
                return this.ttlField;
            }
            set {
                // No range check: a negative or zero Ttl is stored and sent as given.
                this.ttlField = value;
            }
        }
        
        [XmlElementAttribute("use-secure", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<bool> UseSecure {
            get {
                return this.useSecureField;
            }
            set {
                this.useSecureField = value;
                // Works like IsEnabled: any assignment, even null, marks use-secure as specified.
                this.UseSecureSpecified = true;
            }
        }
    }
    
    [XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class NetDdnsModifyResult : GaldaLor.ApiResult {
        
    }

    [XmlRootAttribute("net-ddns-info", Namespace="", IsNullable=false)]
    public partial class NetDdnsInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// Record counterpart of NetDdnsModify with the same four members plus vserver-name, under
        /// its own root net-ddns-info, so it can be written as a top-level document as well as
        /// nested.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEnabledSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseSecureSpecified;
        
        private string domainNameField;
        
        /// <summary>
        /// When a record is read, XmlSerializer sets IsEnabledSpecified to true if is-enabled was
        /// present, so a reader can tell an absent value from one sent as false.
        /// </summary>
        private System.Nullable<bool> isEnabledField;
        
        private long ttlField;
        
        private System.Nullable<bool> useSecureField;
        
        /// <summary>
        /// The only member NetDdnsModify lacks; a null value writes no vserver-name element.
        /// </summary>
        private string vserverNameField;
        
        [XmlElementAttribute("domain-name", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DomainName {
            get {
                return this.domainNameField;
            }
            set {
                this.domainNameField = value;
            }
        }
        
        [XmlElementAttribute("is-enabled", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<bool> IsEnabled {
            get {
                return this.isEnabledField;
            }
            set {
                this.isEnabledField = value;
                this.IsEnabledSpecified = true;
            }
        }
        
        [XmlElementAttribute("ttl", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long Ttl {
            get {
                return this.ttlField;
            }
            set {
                // Same as in NetDdnsModify: an unassigned Ttl serializes as 0, since there is no
                // flag to suppress it.
                this.ttlField = value;
            }
        }
        
        [XmlElementAttribute("use-secure", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<bool> UseSecure {
            get {
                return this.useSecureField;
            }
            set {
                this.useSecureField = value;
                this.UseSecureSpecified = true;
            }
        }
        
        [XmlElementAttribute("vserver-name", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VserverName {
            get {
                return this.vserverNameField;
            }
            set {
                this.vserverNameField = value;
            }
        }
    }
    
    [XmlRootAttribute("net-active-routes-get", Namespace="", IsNullable=false)]
    public partial class NetActiveRoutesGet : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Net.NetActiveRoutesGetResult> {
        
        /// <summary>
        /// Every filter of this call is a string without a Specified flag, so each is written only
        /// when not null, and none is checked or parsed here.
        /// </summary>
        private string addressTypeField;
        
        /// <summary>
        /// Unlike the iterating calls, this one has desired-attributes but no query, max-records or
        /// tag, and its reply holds one attributes element rather than a list, so no paging state
        /// passes between calls.
        /// </summary>
        private GaldaLor.Filer.Vserver.Net.NetActiveRoutesInfo desiredAttributesField;
        
        private string destinationField;
        
        private string interfaceField;
        
        private string nodeNameField;
        
        private string subnetGroupField;
        
        [XmlElementAttribute("address-type", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AddressType {
            get {
                return this.addressTypeField;
            }
            set {
                // Stored verbatim; any accepted values are not enforced by this class.
                this.addressTypeField = value;
            }
        }
        
        [XmlElementAttribute("desired-attributes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GaldaLor.Filer.Vserver.Net.NetActiveRoutesInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [XmlElementAttribute("destination", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Destination {
            get {
                return this.destinationField;
            }
            set {
                this.destinationField = value;
            }
        }
        
        [XmlElementAttribute("interface", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Interface {
            get {
                return this.interfaceField;
            }
            set {
                this.interfaceField = value;
            }
        }
        
        [XmlElementAttribute("node-name", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NodeName {
            get {
                return this.nodeNameField;
            }
            set {
                this.nodeNameField = value;
            }
        }
        
        [XmlElementAttribute("subnet-group", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SubnetGroup {
            get {
                return this.subnetGroupField;
            }
            set {
                this.subnetGroupField = value;
            }
        }
    }
    
    [XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class NetActiveRoutesGetResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// A single NetActiveRoutesInfo, null when the reply had no attributes element.
        /// </summary>
        private GaldaLor.Filer.Vserver.Net.NetActiveRoutesInfo attributesField;
        
        [XmlElementAttribute("attributes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GaldaLor.Filer.Vserver.Net.NetActiveRoutesInfo Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Nameservice {
    using System = global::System;
    using global::System.Xml.Serialization;
    
		
    [XmlRootAttribute("name-service-nis-show-bound-iter", Namespace="", IsNullable=false)]
    public partial class NameServiceNisShowBoundIter : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Nameservice.NameServiceNisShowBoundIterResult> {
        /// <summary>
        /// Same flag pattern as NetDnsGetIter: max-records is written only after MaxRecords has
        /// been assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        /// <summary>
        /// NisDomainShowBound serves as selector and filter here and as the list item type in
        /// NameServiceNisShowBoundIterResult.
        /// </summary>
        private GaldaLor.Filer.Vserver.Nameservice.NisDomainShowBound desiredAttributesField;
        
        private System.Nullable<long> maxRecordsField;
        
        private GaldaLor.Filer.Vserver.Nameservice.NisDomainShowBound queryField;
        
        private string tagField;
        
        [XmlElementAttribute("desired-attributes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GaldaLor.Filer.Vserver.Nameservice.NisDomainShowBound DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [XmlElementAttribute("max-records", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<long> MaxRecords {
            get {
                return this.maxRecordsField;
            }
            set {
                this.maxRecordsField = value;
                // Any assignment, including null, turns the flag on and so brings max-records into
                // the output.
                this.MaxRecordsSpecified = true;
            }
        }
        
        [XmlElementAttribute("query", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GaldaLor.Filer.Vserver.Nameservice.NisDomainShowBound Query {
            get {
                return this.queryField;
            }
            set {
                this.queryField = value;
            }
        }
        
        [XmlElementAttribute("tag", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
    }
    
    [XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class NameServiceNisShowBoundIterResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// Read from nis-domain-show-bound children of attributes-list; null when the wrapper is
        /// absent.
        /// </summary>
        private GaldaLor.Filer.Vserver.Nameservice.NisDomainShowBound[] attributesListField;
        
        private string nextTagField;
        
        private System.Nullable<long> numRecordsField;
        
        /// <summary>
        /// The item element name must match the name the reply uses for each entry; a child with
        /// any other name is not placed into this array.
        /// </summary>
        [XmlArrayAttribute("attributes-list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItemAttribute("nis-domain-show-bound", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public GaldaLor.Filer.Vserver.Nameservice.NisDomainShowBound[] AttributesList {
            get {
                return this.attributesListField;
            }
            set {
                this.attributesListField = value;
            }
        }
        
        [XmlElementAttribute("next-tag", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NextTag {
            get {
                return this.nextTagField;
            }
            set {
                this.nextTagField = value;
            }
        }
        
        [XmlElementAttribute("num-records", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<long> NumRecords {
            get {
                return this.numRecordsField;
            }
            set {
                this.numRecordsField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.NameMapping {
    using System = global::System;
    using global::System.Xml.Serialization;


    [XmlRootAttribute("name-mapping-unix-group-get-iter", Namespace="", IsNullable=false)]
    public partial class NameMappingUnixGroupGetIter : GaldaLor.NaApi<GaldaLor.Filer.Vserver.NameMapping.NameMappingUnixGroupGetIterResult> {
        /// <summary>
        /// Flag for MaxRecords only; Query, DesiredAttributes and Tag are references and drop out
        /// of the XML by being left null.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        /// <summary>
        /// UnixGroupInfo plays both the desired-attributes and the query role, so setting a member
        /// on the wrong instance moves it from selector to filter or back.
        /// </summary>
        private GaldaLor.Filer.Vserver.NameMapping.UnixGroupInfo desiredAttributesField;
        
        private System.Nullable<long> maxRecordsField;
        
        private GaldaLor.Filer.Vserver.NameMapping.UnixGroupInfo queryField;
        
        private string tagField;
        
        [XmlElementAttribute("desired-attributes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GaldaLor.Filer.Vserver.NameMapping.UnixGroupInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [XmlElementAttribute("max-records", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<long> MaxRecords {
            get {
                return this.maxRecordsField;
            }
            set {
                this.maxRecordsField = value;
                // With MaxRecords = 20 the flag is true and max-records carries 20; if MaxRecords
                // is never touched the request carries no max-records element.
                this.MaxRecordsSpecified = true;
            }
        }
        
        [XmlElementAttribute("query", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GaldaLor.Filer.Vserver.NameMapping.UnixGroupInfo Query {
            get {
                return this.queryField;
            }
            set {
                this.queryField = value;
            }
        }
        
        [XmlElementAttribute("tag", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
    }
    
    [XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class NameMappingUnixGroupGetIterResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// Entries come from unix-group-info children of attributes-list, typed as the same
        /// UnixGroupInfo the call uses for query.
        /// </summary>
        private GaldaLor.Filer.Vserver.NameMapping.UnixGroupInfo[] attributesListField;
        
        private string nextTagField;
        
        private System.Nullable<long> numRecordsField;
        
        [XmlArrayAttribute("attributes-list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItemAttribute("unix-group-info", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public GaldaLor.Filer.Vserver.NameMapping.UnixGroupInfo[] AttributesList {
            get {
                return this.attributesListField;
            }
            set {
                this.attributesListField = value;
            }
        }
        
        [XmlElementAttribute("next-tag", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NextTag {
            get {
                return this.nextTagField;
            }
            set {
                // Null when no next-tag came back.
                this.nextTagField = value;
            }
        }
        
        [XmlElementAttribute("num-records", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<long> NumRecords {
            get {
                return this.numRecordsField;
            }
            set {
                this.numRecordsField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Lun {
    using System = global::System;
    using global::System.Xml.Serialization;

    
    [XmlRootAttribute("lun-set-comment", Namespace="", IsNullable=false)]
    public partial class LunSetComment : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Lun.LunSetCommentResult> {
        
        /// <summary>
        /// Both members are strings with no flags: a null Comment writes no comment element, while
        /// an empty string writes an empty comment element, which the receiver sees differently.
        /// </summary>
        private string commentField;
        
        /// <summary>
        /// A null Path is omitted from the XML; this class does not check that a path is present
        /// before serialization.
        /// </summary>
        private string pathField;
        
        [XmlElementAttribute("comment", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
        
        [XmlElementAttribute("path", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
    }
    
    [XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class LunSetCommentResult : GaldaLor.ApiResult {
        
    }
    
    [XmlRootAttribute("lun-move-pause", Namespace="", IsNullable=false)]
    public partial class LunMovePause : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Lun.LunMovePauseResult> {
        /// <summary>
        /// Carries job-uuid and an optional lun-index; LunMoveCancel has the same two-member shape
        /// and LunCopyModify adds max-throughput to it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LunIndexSpecified;
        
        private string jobUuidField;
        
        /// <summary>
        /// Nullable long so that lun-index can be left unset rather than sent as 0.
        /// </summary>
        private System.Nullable<long> lunIndexField;
        
        [XmlElementAttribute("job-uuid", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string JobUuid {
            get {
                return this.jobUuidField;
            }
            set {
                this.jobUuidField = value;
            }
        }
        
        [XmlElementAttribute("lun-index", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<long> LunIndex {
            get {
                return this.lunIndexField;
            }
            set {
                this.lunIndexField = value;
                // Turned on by any assignment, so LunIndex = 0 still writes lun-index with 0,
                // while a LunIndex never set writes nothing.
                this.LunIndexSpecified = true;
            }
        }
    }
    
    [XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class LunMovePauseResult : GaldaLor.ApiResult {
        
    }
    
    [XmlRootAttribute("lun-move-cancel", Namespace="", IsNullable=false)]
    public partial class LunMoveCancel : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Lun.LunMoveCancelResult> {
        /// <summary>
        /// Same flag rule as LunMovePause: lun-index appears only after LunIndex has been assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LunIndexSpecified;
        
        private string jobUuidField;
        
        private System.Nullable<long> lunIndexField;
        
        [XmlElementAttribute("job-uuid", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string JobUuid {
            get {
                return this.jobUuidField;
            }
            set {
                this.jobUuidField = value;
            }
        }
        
        [XmlElementAttribute("lun-index", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<long> LunIndex {
            get {
                return this.lunIndexField;
            }
            set {
                this.lunIndexField = value;
                // Marks lun-index as specified even when the assigned value is null.
                this.LunIndexSpecified = true;
            }
        }
    }
    
    [XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class LunMoveCancelResult : GaldaLor.ApiResult {
        
    }
    
    [XmlRootAttribute("lun-get-comment", Namespace="", IsNullable=false)]
    public partial class LunGetComment : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Lun.LunGetCommentResult> {
        
        /// <summary>
        /// The only input of this call; a null Path sends the element-free call root.
        /// </summary>
        private string pathField;
        
        [XmlElementAttribute("path", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
    }
    
    [XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class LunGetCommentResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// Null when the reply has no comment element; an empty comment element yields an empty
        /// string instead.
        /// </summary>
        private string commentField;
        
        [XmlElementAttribute("comment", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
    }
    
    [XmlRootAttribute("lun-copy-modify", Namespace="", IsNullable=false)]
    public partial class LunCopyModify : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Lun.LunCopyModifyResult> {
        /// <summary>
        /// Flag for LunIndex only; MaxThroughput is a plain decimal with no such flag.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LunIndexSpecified;
        
        private string jobUuidField;
        
        private System.Nullable<long> lunIndexField;
        
        /// <summary>
        /// Neither nullable nor flagged, so unlike LunIndex it cannot be left unset here: a
        /// LunCopyModify that never assigns MaxThroughput carries 0.
        /// </summary>
        private decimal maxThroughputField;
        
        [XmlElementAttribute("job-uuid", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string JobUuid {
            get {
                return this.jobUuidField;
            }
            set {
                this.jobUuidField = value;
            }
        }
        
        [XmlElementAttribute("lun-index", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<long> LunIndex {
            get {
                return this.lunIndexField;
            }
            set {
                this.lunIndexField = value;
                this.LunIndexSpecified = true;
            }
        }
        
        [XmlElementAttribute("max-throughput", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal MaxThroughput {
            get {
                return this.maxThroughputField;
            }
            set {
                // No range or sign check; the decimal is stored and sent as given.
                this.maxThroughputField = value;
            }
        }
    }
    
    [XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class LunCopyModifyResult : GaldaLor.ApiResult {
        
    }
    
}
namespace GaldaLor.Filer.Vserver.Ldap {
    using System = global::System;
    using global::System.Xml.Serialization;

    
    [XmlRootAttribute("ldap-client-schema-get-iter", Namespace="", IsNullable=false)]
    public partial class LdapClientSchemaGetIter : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Ldap.LdapClientSchemaGetIterResult> {
        /// <summary>
        /// Same MaxRecords flag pattern as the other iterating calls in this file.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        /// <summary>
        /// The record type comes from GaldaLor.Filer.Cluster.Ldap; the global:: prefix starts name
        /// lookup at the root namespace, so the reference cannot bind to a like-named namespace
        /// nested under GaldaLor.Filer.Vserver.
        /// </summary>
        private global::GaldaLor.Filer.Cluster.Ldap.LdapClientSchema desiredAttributesField;
        
        private System.Nullable<long> maxRecordsField;
        
        private global::GaldaLor.Filer.Cluster.Ldap.LdapClientSchema queryField;
        
        private string tagField;
        
        [XmlElementAttribute("desired-attributes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::GaldaLor.Filer.Cluster.Ldap.LdapClientSchema DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [XmlElementAttribute("max-records", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<long> MaxRecords {
            get {
                return this.maxRecordsField;
            }
            set {
                this.maxRecordsField = value;
                // Set even when the assigned value is null.
                this.MaxRecordsSpecified = true;
            }
        }
        
        [XmlElementAttribute("query", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::GaldaLor.Filer.Cluster.Ldap.LdapClientSchema Query {
            get {
                return this.queryField;
            }
            set {
                this.queryField = value;
            }
        }
        
        [XmlElementAttribute("tag", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
    }
    
    [XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class LdapClientSchemaGetIterResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// Reply entries use the cluster-level LdapClientSchema type read from ldap-client-schema
        /// children, the same type the call uses for query and desired-attributes.
        /// </summary>
        private global::GaldaLor.Filer.Cluster.Ldap.LdapClientSchema[] attributesListField;
        
        private string nextTagField;
        
        private System.Nullable<long> numRecordsField;
        
        [XmlArrayAttribute("attributes-list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItemAttribute("ldap-client-schema", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public global::GaldaLor.Filer.Cluster.Ldap.LdapClientSchema[] AttributesList {
            get {
                // Null when attributes-list is absent from the reply.
                return this.attributesListField;
            }
            set {
                this.attributesListField = value;
            }
        }
        
        [XmlElementAttribute("next-tag", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NextTag {
            get {
                return this.nextTagField;
            }
            set {
                this.nextTagField = value;
            }
        }
        
        [XmlElementAttribute("num-records", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<long> NumRecords {
            get {
                return this.numRecordsField;
            }
            set {
                this.numRecordsField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Job {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    [XmlRootAttribute("job-stop-iter-info", Namespace="", IsNullable=false)]
    public partial class JobStopIterInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// One record of a per-job outcome made of error-code, error-message and job-key.
        /// JobSoftPauseIterInfo and JobPauseIterInfo below have the same members and differ only in
        /// root element name, which matters only when a record is read or written as a top-level
        /// document.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        
        /// <summary>
        /// Nullable with a flag: a record read without error-code leaves ErrorCode null and
        /// ErrorCodeSpecified false, so a missing code can be told from one that was present.
        /// </summary>
        private System.Nullable<long> errorCodeField;
        
        private string errorMessageField;
        
        /// <summary>
        /// Nested JobInfo record, the same type JobPrivateGet returns and JobPrivateSoftPauseIter
        /// takes as query.
        /// </summary>
        private GaldaLor.Filer.Vserver.Job.JobInfo jobKeyField;
        
        [XmlElementAttribute("error-code", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<long> ErrorCode {
            get {
                return this.errorCodeField;
            }
            set {
                this.errorCodeField = value;
                // Any assignment, null included, marks error-code for output.
                this.ErrorCodeSpecified = true;
            }
        }
        
        [XmlElementAttribute("error-message", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        [XmlElementAttribute("job-key", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GaldaLor.Filer.Vserver.Job.JobInfo JobKey {
            get {
                return this.jobKeyField;
            }
            set {
                this.jobKeyField = value;
            }
        }
    }
    
    [XmlRootAttribute("job-soft-pause-iter-info", Namespace="", IsNullable=false)]
    public partial class JobSoftPauseIterInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// Same layout and flag rule as JobStopIterInfo, under the root job-soft-pause-iter-info.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        
        private System.Nullable<long> errorCodeField;
        
        private string errorMessageField;
        
        /// <summary>
        /// JobKey has no Specified flag; a null JobInfo writes no job-key element.
        /// </summary>
        private GaldaLor.Filer.Vserver.Job.JobInfo jobKeyField;
        
        [XmlElementAttribute("error-code", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<long> ErrorCode {
            get {
                return this.errorCodeField;
            }
            set {
                this.errorCodeField = value;
                this.ErrorCodeSpecified = true;
            }
        }
        
        [XmlElementAttribute("error-message", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        [XmlElementAttribute("job-key", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GaldaLor.Filer.Vserver.Job.JobInfo JobKey {
            get {
                return this.jobKeyField;
            }
            set {
                this.jobKeyField = value;
            }
        }
    }
    
    [XmlRootAttribute("job-private-soft-pause-iter", Namespace="", IsNullable=false)]
    public partial class JobPrivateSoftPauseIter : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Job.JobPrivateSoftPauseIterResult> {
        /// <summary>
        /// One flag per nullable value member, five in all; Query and Tag need none because a null
        /// reference is already omitted.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        
        /// <summary>
        /// Setting ContinueOnFailure = true and MaxFailureCount = 5 writes continue-on-failure and
        /// max-failure-count, while the two return-list options stay out until assigned; a request
        /// with only Query set sends query alone.
        /// </summary>
        private System.Nullable<bool> continueOnFailureField;
        
        private System.Nullable<long> maxFailureCountField;
        
        private System.Nullable<long> maxRecordsField;
        
        /// <summary>
        /// Unlike the other iterating calls here, this one has a query but no desired-attributes.
        /// </summary>
        private GaldaLor.Filer.Vserver.Job.JobInfo queryField;
        
        private System.Nullable<bool> returnFailureListField;
        
        private System.Nullable<bool> returnSuccessListField;
        
        private string tagField;
        
        [XmlElementAttribute("continue-on-failure", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<bool> ContinueOnFailure {
            get {
                return this.continueOnFailureField;
            }
            set {
                this.continueOnFailureField = value;
                // Flag goes on with the first assignment and stays on; later assigning null does
                // not turn it off.
                this.ContinueOnFailureSpecified = true;
            }
        }
        
        [XmlElementAttribute("max-failure-count", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<long> MaxFailureCount {
            get {
                return this.maxFailureCountField;
            }
            set {
                this.maxFailureCountField = value;
                // No range check on MaxFailureCount: zero or negative values are stored and sent
                // as given.
                this.MaxFailureCountSpecified = true;
            }
        }
        
        [XmlElementAttribute("max-records", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<long> MaxRecords {
            get {
                return this.maxRecordsField;
            }
            set {
                this.maxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        [XmlElementAttribute("query", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GaldaLor.Filer.Vserver.Job.JobInfo Query {
            get {
                return this.queryField;
            }
            set {
                this.queryField = value;
            }
        }
        
        [XmlElementAttribute("return-failure-list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<bool> ReturnFailureList {
            get {
                return this.returnFailureListField;
            }
            set {
                this.returnFailureListField = value;
                // Assigning false still turns the flag on, so return-failure-list is then sent
                // with false rather than omitted.
                this.ReturnFailureListSpecified = true;
            }
        }
        
        [XmlElementAttribute("return-success-list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<bool> ReturnSuccessList {
            get {
                return this.returnSuccessListField;
            }
            set {
                this.returnSuccessListField = value;
                this.ReturnSuccessListSpecified = true;
            }
        }
        
        [XmlElementAttribute("tag", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
    }
    
    [XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class JobPrivateSoftPauseIterResult : GaldaLor.ApiResult {
        /// <summary>
        /// On reading, XmlSerializer sets these flags when num-failed or num-succeeded is present;
        /// a reply lacking them leaves both counts null and both flags false.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        
        /// <summary>
        /// FailureList and SuccessList share item element name and item type, so an entry's list is
        /// known only from the wrapper, failure-list or success-list, it sits under; either array
        /// stays null when its wrapper is absent.
        /// </summary>
        private GaldaLor.Filer.Vserver.Job.JobPrivateSoftPauseIterInfo[] failureListField;
        
        private string nextTagField;
        
        /// <summary>
        /// Not checked against FailureList.Length; the count and the list are read independently.
        /// </summary>
        private System.Nullable<long> numFailedField;
        
        private System.Nullable<long> numSucceededField;
        
        private GaldaLor.Filer.Vserver.Job.JobPrivateSoftPauseIterInfo[] successListField;
        
        /// <summary>
        /// The item name job-private-soft-pause-iter-info is the one every failure-list child must
        /// carry to land in this array.
        /// </summary>
        [XmlArrayAttribute("failure-list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItemAttribute("job-private-soft-pause-iter-info", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public GaldaLor.Filer.Vserver.Job.JobPrivateSoftPauseIterInfo[] FailureList {
            get {
                return this.failureListField;
            }
            set {
                this.failureListField = value;
            }
        }
        
        [XmlElementAttribute("next-tag", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NextTag {
            get {
                return this.nextTagField;
            }
            set {
                this.nextTagField = value;
            }
        }
        
        [XmlElementAttribute("num-failed", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<long> NumFailed {
            get {
                return this.numFailedField;
            }
            set {
                this.numFailedField = value;
                // Set whenever the reply supplies num-failed, since XmlSerializer assigns through
                // this setter.
                this.NumFailedSpecified = true;
            }
        }
        
        [XmlElementAttribute("num-succeeded", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<long> NumSucceeded {
            get {
                return this.numSucceededField;
            }
            set {
                this.numSucceededField = value;
                this.NumSucceededSpecified = true;
            }
        }
        
        /// <summary>
        /// Same item element and type as FailureList; only the wrapper name differs.
        /// </summary>
        [XmlArrayAttribute("success-list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItemAttribute("job-private-soft-pause-iter-info", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public GaldaLor.Filer.Vserver.Job.JobPrivateSoftPauseIterInfo[] SuccessList {
            get {
                return this.successListField;
            }
            set {
                this.successListField = value;
            }
        }
    }
    
    [XmlRootAttribute("job-private-get", Namespace="", IsNullable=false)]
    public partial class JobPrivateGet : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Job.JobPrivateGetResult> {
        
        /// <summary>
        /// No query, max-records or tag: the job is picked by JobId and JobNode, and the reply
        /// holds a single JobInfo.
        /// </summary>
        private GaldaLor.Filer.Vserver.Job.JobInfo desiredAttributesField;
        
        /// <summary>
        /// Nullable decimal without a Specified flag, unlike JobHistoryInfo's JobId, which has one.
        /// </summary>
        private System.Nullable<decimal> jobIdField;
        
        /// <summary>
        /// A null JobNode writes no job-node element.
        /// </summary>
        private string jobNodeField;
        
        [XmlElementAttribute("desired-attributes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GaldaLor.Filer.Vserver.Job.JobInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [XmlElementAttribute("job-id", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<decimal> JobId {
            get {
                return this.jobIdField;
            }
            set {
                this.jobIdField = value;
            }
        }
        
        [XmlElementAttribute("job-node", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string JobNode {
            get {
                return this.jobNodeField;
            }
            set {
                this.jobNodeField = value;
            }
        }
    }
    
    [XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class JobPrivateGetResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// Null when the reply carries no attributes element.
        /// </summary>
        private GaldaLor.Filer.Vserver.Job.JobInfo attributesField;
        
        [XmlElementAttribute("attributes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GaldaLor.Filer.Vserver.Job.JobInfo Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
    }
    
    [XmlRootAttribute("job-pause-iter-info", Namespace="", IsNullable=false)]
    public partial class JobPauseIterInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// Same layout and flag rule as JobStopIterInfo, under the root job-pause-iter-info.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;

        private System.Nullable<long> errorCodeField;
        
        private string errorMessageField;
        
        /// <summary>
        /// JobInfo reference with no flag; a null key simply omits job-key.
        /// </summary>
        private GaldaLor.Filer.Vserver.Job.JobInfo jobKeyField;
        
        [XmlElementAttribute("error-code", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<long> ErrorCode {
            get {
                return this.errorCodeField;
            }
            set {
                this.errorCodeField = value;
                this.ErrorCodeSpecified = true;
            }
        }
        
        [XmlElementAttribute("error-message", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        [XmlElementAttribute("job-key", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GaldaLor.Filer.Vserver.Job.JobInfo JobKey {
            get {
                return this.jobKeyField;
            }
            set {
                this.jobKeyField = value;
            }
        }
    }
    
    [XmlRootAttribute("job-history-info", Namespace="", IsNullable=false)]
    public partial class JobHistoryInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// Seven flags, one for each nullable value member, while the ten string members rely on
        /// null to stay out of the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobEndTimeSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobEventTimeSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobIdSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobManagerErrorCodeSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobStartTimeSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobStatusCodeSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LogIdSpecified;
        
        private string jobCompletionField;
        
        private string jobDescriptionField;
        
        /// <summary>
        /// The three time members are 32-bit ints and this class does no conversion between them
        /// and any date type.
        /// </summary>
        private System.Nullable<int> jobEndTimeField;
        
        private System.Nullable<int> jobEventTimeField;
        
        private string jobEventTypeField;
        
        /// <summary>
        /// The ids and codes use decimal, which XmlSerializer maps to xs:decimal, so values past
        /// long's range are held without overflow.
        /// </summary>
        private System.Nullable<decimal> jobIdField;
        
        private System.Nullable<decimal> jobManagerErrorCodeField;
        
        private string jobManagerErrorTextField;
        
        private string jobNameField;
        
        private string jobNodeField;
        
        private string jobProgressField;
        
        private System.Nullable<int> jobStartTimeField;
        
        private System.Nullable<decimal> jobStatusCodeField;
        
        private string jobUsernameField;
        
        private string jobUuidField;
        
        private string jobVserverField;
        
        private System.Nullable<decimal> logIdField;
        
        [XmlElementAttribute("job-completion", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string JobCompletion {
            get {
                return this.jobCompletionField;
            }
            set {
                this.jobCompletionField = value;
            }
        }
        
        [XmlElementAttribute("job-description", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string JobDescription {
            get {
                return this.jobDescriptionField;
            }
            set {
                this.jobDescriptionField = value;
            }
        }
        
        [XmlElementAttribute("job-end-time", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<int> JobEndTime {
            get {
                return this.jobEndTimeField;
            }
            set {
                this.jobEndTimeField = value;
                // Assigning any value, null included, brings job-end-time into the output; a
                // record read without it leaves the flag false.
                this.JobEndTimeSpecified = true;
            }
        }
        
        [XmlElementAttribute("job-event-time", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<int> JobEventTime {
            get {
                return this.jobEventTimeField;
            }
            set {
                this.jobEventTimeField = value;
                this.JobEventTimeSpecified = true;
            }
        }
        
        [XmlElementAttribute("job-event-type", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string JobEventType {
            get {
                return this.jobEventTypeField;
            }
            set {
                this.jobEventTypeField = value;
            }
        }
        
        [XmlElementAttribute("job-id", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<decimal> JobId {
            get {
                return this.jobIdField;
            }
            set {
                this.jobIdField = value;
                // Same rule for job-id: the flag tracks assignment, not whether the value is null.
                this.JobIdSpecified = true;
            }
        }
        
        [XmlElementAttribute("job-manager-error-code", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<decimal> JobManagerErrorCode {
            get {
                return this.jobManagerErrorCodeField;
            }
            set {
                this.jobManagerErrorCodeField = value;
                // Marks job-manager-error-code as specified; JobManagerErrorText beside it is a
                // plain string without a flag.
                this.JobManagerErrorCodeSpecified = true;
            }
        }
        
        [XmlElementAttribute("job-manager-error-text", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string JobManagerErrorText {
            get {
                return this.jobManagerErrorTextField;
            }
            set {
                this.jobManagerErrorTextField = value;
            }
        }
        
        [XmlElementAttribute("job-name", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string JobName {
            get {
                return this.jobNameField;
            }
            set {
                this.jobNameField = value;
            }
        }
        
        [XmlElementAttribute("job-node", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string JobNode {
            get {
                return this.jobNodeField;
            }
            set {
                this.jobNodeField = value;
            }
        }
        
        [XmlElementAttribute("job-progress", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string JobProgress {
            get {
                return this.jobProgressField;
            }
            set {
                this.jobProgressField = value;
            }
        }
        
        [XmlElementAttribute("job-start-time", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<int> JobStartTime {
            get {
                return this.jobStartTimeField;
            }
            set {
                this.jobStartTimeField = value;
                this.JobStartTimeSpecified = true;
            }
        }
        
        [XmlElementAttribute("job-status-code", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<decimal> JobStatusCode {
            get {
                return this.jobStatusCodeField;
            }
            set {
                this.jobStatusCodeField = value;
                // After JobStatusCode = 3 the flag is true and job-status-code carries 3; an
                // unassigned code leaves both null and false.
                this.JobStatusCodeSpecified = true;
            }
        }
        
        [XmlElementAttribute("job-username", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string JobUsername {
            get {
                return this.jobUsernameField;
            }
            set {
                this.jobUsernameField = value;
            }
        }
        
        [XmlElementAttribute("job-uuid", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string JobUuid {
            get {
                return this.jobUuidField;
            }
            set {
                this.jobUuidField = value;
            }
        }
        
        [XmlElementAttribute("job-vserver", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string JobVserver {
            get {
                return this.jobVserverField;
            }
            set {
                this.jobVserverField = value;
            }
        }
        
        [XmlElementAttribute("log-id", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<decimal> LogId {
            get {
                return this.logIdField;
            }
            set {
                this.logIdField = value;
                // The last of the seven flagged members; log-id is written only after LogId has
                // been assigned.
                this.LogIdSpecified = true;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Iscsi {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    [XmlRootAttribute("iscsi-tpgroup-interface-delete", Namespace="", IsNullable=false)]
    public partial class IscsiTpgroupInterfaceDelete : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Iscsi.IscsiTpgroupInterfaceDeleteResult> {

        /// <summary>
        /// Both inputs of this call are stored as given and neither is checked here.
        /// </summary>
        private string interfaceNameField;
        
        /// <summary>
        /// Nullable int but without a Specified flag, unlike the flagged nullable members elsewhere
        /// in this file.
        /// </summary>
        private System.Nullable<int> tpgroupTagField;
        /// <summary>
        /// Names the element interface-name; a null InterfaceName omits it.
        /// </summary>
        [XmlElementAttribute("interface-name", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string InterfaceName {
            get {
                return this.interfaceNameField;
            }
            set {
                this.interfaceNameField = value;
            }
        }
        
        [XmlElementAttribute("tpgroup-tag", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<int> TpgroupTag {
            get {
                return this.tpgroupTagField;
            }
            set {
                // Stores null or any int as given; no range check.
                this.tpgroupTagField = value;
            }
        }
    }
    
    [XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class IscsiTpgroupInterfaceDeleteResult : GaldaLor.ApiResult {
        
    }
    
    [XmlRootAttribute("iscsi-session-get-iter", Namespace="", IsNullable=false)]
    public partial class IscsiSessionGetIter : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Iscsi.IscsiSessionGetIterResult> {
        /// <summary>
        /// Same MaxRecords flag pattern as the other iterating calls: max-records is written only
        /// after assignment.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        /// <summary>
        /// IscsiSessionListEntryInfo serves as the selector here, as the filter in Query and as the
        /// entry type of the reply list.
        /// </summary>
        private GaldaLor.Filer.Vserver.Iscsi.IscsiSessionListEntryInfo desiredAttributesField;
        
        private System.Nullable<long> maxRecordsField;
        
        private GaldaLor.Filer.Vserver.Iscsi.IscsiSessionListEntryInfo queryField;
        
        private string tagField;
        
        [XmlElementAttribute("desired-attributes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GaldaLor.Filer.Vserver.Iscsi.IscsiSessionListEntryInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [XmlElementAttribute("max-records", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<long> MaxRecords {
            get {
                return this.maxRecordsField;
            }
            set {
                this.maxRecordsField = value;
                // Turned on by every assignment, even of null.
                this.MaxRecordsSpecified = true;
            }
        }
        
        [XmlElementAttribute("query", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GaldaLor.Filer.Vserver.Iscsi.IscsiSessionListEntryInfo Query {
            get {
                return this.queryField;
            }
            set {
                this.queryField = value;
            }
        }
        
        [XmlElementAttribute("tag", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
    }
    
    [XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class IscsiSessionGetIterResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// Entries come from iscsi-session-list-entry-info children of attributes-list; null when
        /// the wrapper is absent, empty when it has no children.
        /// </summary>
        private GaldaLor.Filer.Vserver.Iscsi.IscsiSessionListEntryInfo[] attributesListField;
        
        private string nextTagField;
        
        private System.Nullable<long> numRecordsField;
        
        [XmlArrayAttribute("attributes-list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItemAttribute("iscsi-session-list-entry-info", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public GaldaLor.Filer.Vserver.Iscsi.IscsiSessionListEntryInfo[] AttributesList {
            get {
                return this.attributesListField;
            }
            set {
                this.attributesListField = value;
            }
        }
        
        [XmlElementAttribute("next-tag", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NextTag {
            get {
                return this.nextTagField;
            }
            set {
                // Written while reading a reply; null when next-tag is missing.
                this.nextTagField = value;
            }
        }
        
        [XmlElementAttribute("num-records", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Nullable<long> NumRecords {
            get {
                return this.numRecordsField;
            }
            set {
                // Null rather than 0 when num-records is absent, and not checked against
                // AttributesList.
                this.numRecordsField = value;
            }
        }
    }
}
