/*
 * Declares XmlSerializer-mapped request and response classes for vserver management calls, grouped
 * into namespaces by area: security, certificates, trace, quota, performance, NFS, network,
 * netgroups, NDMP, name services and name mapping. Each request class derives from NaApi, takes
 * its paired result class as the generic argument, and takes its root element name from XmlRoot.
 * Each result class derives from ApiResult and is rooted at a "results" element. Properties only
 * store and return their backing fields, and attributes map them to hyphenated element names.
 * Nullable members that have an XmlIgnore'd companion bool named ...Specified are written only
 * when that flag is true, and their setters set it.
 */
namespace GaldaLor.Filer.Vserver.Security {
    using System = global::System;
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SecuritySshGetIterResult : ApiResult {
        
        /// <summary>
        /// Backing store for AttributesList. It stays null when the response has no attributes-list
        /// element at all. It becomes an empty array when the wrapper is present but holds no
        /// entries. Callers that loop over it must handle the null case.
        /// </summary>
        private SecuritySshInfo[] attributesListField;
        
        /// <summary>
        /// Backing store for NextTag. It is null when the response omits next-tag.
        /// </summary>
        private string nextTagField;
        
        /// <summary>
        /// Nullable, so an absent num-records element (null) can be told apart from an explicit
        /// count of zero. No NumRecordsSpecified companion exists, so no flag gates this value.
        /// </summary>
        private Nullable<long> numRecordsField;

        /// <summary>
        /// XmlArray names the wrapper and XmlArrayItem names each entry. For example, a two-entry
        /// array maps to an attributes-list element holding two security-ssh-info children.
        /// Renaming the property does not change the XML, because these attributes fix the names.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("security-ssh-info")]
        public SecuritySshInfo[] AttributesList {
            get {
                return this.attributesListField;
            }
            set {
                this.attributesListField = value;
            }
        }
        
        /// <summary>
        /// Maps to next-tag. It is a string, like the Tag property on the list requests in this
        /// file, so a value read here can be assigned directly to a later request's Tag.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.nextTagField;
            }
            set {
                this.nextTagField = value;
            }
        }
        
        /// <summary>
        /// Maps to num-records. Nothing in this class checks that the count matches the length of
        /// AttributesList.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public Nullable<long> NumRecords {
            get {
                return this.numRecordsField;
            }
            set {
                this.numRecordsField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Vserver.SecurityCertificate {
    using System = global::System;
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("security-certificate-install")]
    public partial class SecurityCertificateInstall : NaApi<SecurityCertificateInstallResult> {
        /// <summary>
        /// Companion flag that the serializer checks before writing is-system-internal-certificate.
        /// While it is false (the default), the element is left out. XmlIgnore keeps the flag
        /// itself out of the XML. The IsSystemInternalCertificate setter sets it, so a request that
        /// never assigns that property sends no such element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSystemInternalCertificateSpecified;
        
        /// <summary>
        /// Certificate body, sent as the text of the certificate element. Null omits the element,
        /// and this class does no parsing or checking of the content.
        /// </summary>
        private string certificateField;
        
        /// <summary>
        /// Backing array for IntermediateCertList. Each string becomes one pubcertificate child, so
        /// two intermediates give an intermediate-cert-list wrapper with two pubcertificate
        /// elements. Left null, no wrapper is written.
        /// </summary>
        private string[] intermediateCertListField;
        
        /// <summary>
        /// Holds the value, but whether the element appears is decided by
        /// IsSystemInternalCertificateSpecified, not by whether this field has a value.
        /// </summary>
        private Nullable<bool> isSystemInternalCertificateField;
        
        /// <summary>
        /// Sent as kmip-server-ip. It is a plain string, and no address parsing or format check
        /// happens on this side.
        /// </summary>
        private string kmipServerIpField;
        
        /// <summary>
        /// Key text sent as the private-key element. It is stored and serialized like the other
        /// string members, with no transformation in this class.
        /// </summary>
        private string privateKeyField;
        
        /// <summary>
        /// Subtype and Type are free strings. Nothing in this class restricts or validates their
        /// values before they are serialized.
        /// </summary>
        private string subtypeField;
        
        private string typeField;
        
        /// <summary>
        /// Target vserver name, written as the vserver element. Null leaves it out.
        /// </summary>
        private string vserverField;

        [System.Xml.Serialization.XmlElementAttribute("certificate")]
        public string Certificate {
            get {
                return this.certificateField;
            }
            set {
                this.certificateField = value;
            }
        }
        
        /// <summary>
        /// An empty array still writes an empty intermediate-cert-list wrapper, while null writes
        /// no wrapper. Use null to send nothing, and an empty array to send an explicitly empty
        /// list.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("intermediate-cert-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("pubcertificate")]
        public string[] IntermediateCertList {
            get {
                return this.intermediateCertListField;
            }
            set {
                this.intermediateCertListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-system-internal-certificate")]
        public Nullable<bool> IsSystemInternalCertificate {
            get {
                return this.isSystemInternalCertificateField;
            }
            set {
                this.isSystemInternalCertificateField = value;
                // The flag is set on every assignment, including an assignment of null. To remove
                // the element again after setting the property, reset
                // IsSystemInternalCertificateSpecified to false after the assignment.
                this.IsSystemInternalCertificateSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("kmip-server-ip")]
        public string KmipServerIp {
            get {
                return this.kmipServerIpField;
            }
            set {
                this.kmipServerIpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("private-key")]
        public string PrivateKey {
            get {
                return this.privateKeyField;
            }
            set {
                this.privateKeyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("subtype")]
        public string Subtype {
            get {
                return this.subtypeField;
            }
            set {
                this.subtypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("type")]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.vserverField;
            }
            set {
                this.vserverField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.SecurityCertificate {
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SecurityCertificateInstallResult : ApiResult {
    }
}

namespace GaldaLor.Filer.Vserver.Sectrace {
    using System = global::System;
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("security-trace-result-show")]
    public partial class SecurityTraceResultShow : NaApi<SecurityTraceResultShowResult> {
        /// <summary>
        /// Companion flag for MaxRecords. While it is false (the default), max-records is left out
        /// of the request. Only the MaxRecords setter or a direct write to this public field turns
        /// it on.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        /// <summary>
        /// Uses the SecurityTraceResultsLogs type, which is also the element type of the result's
        /// AttributesList. The fields asked for and the rows returned therefore share one shape.
        /// Null omits desired-attributes.
        /// </summary>
        private SecurityTraceResultsLogs desiredAttributesField;
        
        /// <summary>
        /// Backing value for max-records. It is serialized only while MaxRecordsSpecified is true,
        /// whatever this field holds.
        /// </summary>
        private Nullable<long> maxRecordsField;
        
        /// <summary>
        /// Typed like DesiredAttributes. Null leaves the query element out entirely.
        /// </summary>
        private SecurityTraceResultsLogs queryField;
        
        /// <summary>
        /// Tag string for the request. Null omits the tag element, which is how a request is sent
        /// without one.
        /// </summary>
        private string tagField;

        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public SecurityTraceResultsLogs DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public Nullable<long> MaxRecords {
            get {
                return this.maxRecordsField;
            }
            set {
                this.maxRecordsField = value;
                // For example, MaxRecords = 100 sets the value and MaxRecordsSpecified together,
                // so max-records with text 100 is written. A request that never assigns MaxRecords
                // sends no max-records element.
                this.MaxRecordsSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public SecurityTraceResultsLogs Query {
            get {
                return this.queryField;
            }
            set {
                this.queryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Sectrace {
    using System = global::System;
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SecurityTraceResultShowResult : ApiResult {
        
        /// <summary>
        /// Rows of the response, read from security-trace-results-logs children inside
        /// attributes-list. Null when the wrapper is missing, and empty when it has no children.
        /// </summary>
        private SecurityTraceResultsLogs[] attributesListField;
        
        /// <summary>
        /// next-tag as read from the response. Null when the response has none.
        /// </summary>
        private string nextTagField;
        
        /// <summary>
        /// Nullable count read from num-records. Null when the element is absent.
        /// </summary>
        private Nullable<long> numRecordsField;

        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("security-trace-results-logs")]
        public SecurityTraceResultsLogs[] AttributesList {
            get {
                return this.attributesListField;
            }
            set {
                this.attributesListField = value;
            }
        }
        
        /// <summary>
        /// Same string type as SecurityTraceResultShow.Tag, so it can be copied into that property
        /// for a later request.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.nextTagField;
            }
            set {
                this.nextTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public Nullable<long> NumRecords {
            get {
                return this.numRecordsField;
            }
            set {
                this.numRecordsField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Vserver.Quota {
    using System = global::System;
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("quota-policy-info")]
    public partial class QuotaPolicyInfo : NaSerializable {
        
        /// <summary>
        /// Non-nullable int with no Specified companion. last-modified is therefore written every
        /// time this object is serialized, and it reads as 0 when the element is missing from
        /// incoming XML.
        /// </summary>
        private int lastModifiedField;
        
        /// <summary>
        /// Policy name as a plain string. Null omits policy-name.
        /// </summary>
        private string policyNameField;
        
        /// <summary>
        /// Vserver name as a plain string. Null omits the vserver element.
        /// </summary>
        private string vserverField;

        [System.Xml.Serialization.XmlElementAttribute("last-modified")]
        public int LastModified {
            get {
                return this.lastModifiedField;
            }
            set {
                this.lastModifiedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("policy-name")]
        public string PolicyName {
            get {
                return this.policyNameField;
            }
            set {
                this.policyNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.vserverField;
            }
            set {
                this.vserverField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Quota {
    using System = global::System;
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("quota-on")]
    public partial class QuotaOn : NaApi<QuotaOnResult> {
        
        /// <summary>
        /// Volume name written as the volume element. Null omits it, and this class does no
        /// validation of the name.
        /// </summary>
        private string volumeField;

        [System.Xml.Serialization.XmlElementAttribute("volume")]
        public string Volume {
            get {
                return this.volumeField;
            }
            set {
                this.volumeField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Quota {
    using System = global::System;
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class QuotaOnResult : ApiResult {
        /// <summary>
        /// ResultErrorCodeSpecified is set by the ResultErrorCode setter. The serializer calls that
        /// setter when it reads result-error-code, so after deserialization the flag shows whether
        /// the element was present.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
        /// <summary>
        /// Same rule for result-jobid: false until the element is read or ResultJobid is assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
        
        /// <summary>
        /// Nullable error code. Null together with ResultErrorCodeSpecified false means the
        /// response carried no result-error-code.
        /// </summary>
        private Nullable<long> resultErrorCodeField;
        
        /// <summary>
        /// Error text as received. No link to ResultErrorCode is enforced, so either can be present
        /// without the other.
        /// </summary>
        private string resultErrorMessageField;
        
        /// <summary>
        /// Job identifier held as Nullable&lt;decimal&gt;. Its range is wider than long, so large
        /// identifiers still deserialize without overflow.
        /// </summary>
        private Nullable<decimal> resultJobidField;
        
        /// <summary>
        /// Status string as received. This class does not interpret or check it.
        /// </summary>
        private string resultStatusField;

        [System.Xml.Serialization.XmlElementAttribute("result-error-code")]
        public Nullable<long> ResultErrorCode {
            get {
                return this.resultErrorCodeField;
            }
            set {
                this.resultErrorCodeField = value;
                this.ResultErrorCodeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("result-error-message")]
        public string ResultErrorMessage {
            get {
                return this.resultErrorMessageField;
            }
            set {
                this.resultErrorMessageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("result-jobid")]
        public Nullable<decimal> ResultJobid {
            get {
                return this.resultJobidField;
            }
            set {
                this.resultJobidField = value;
                this.ResultJobidSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("result-status")]
        public string ResultStatus {
            get {
                return this.resultStatusField;
            }
            set {
                this.resultStatusField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Quota {
    using System = global::System;
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("quota-off")]
    public partial class QuotaOff : NaApi<QuotaOffResult> {
        
        /// <summary>
        /// Volume name written as the volume element, the same single-element shape as the QuotaOn
        /// request. Null omits it.
        /// </summary>
        private string volumeField;

        [System.Xml.Serialization.XmlElementAttribute("volume")]
        public string Volume {
            get {
                return this.volumeField;
            }
            set {
                this.volumeField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Quota {
    using System = global::System;
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class QuotaOffResult : ApiResult {
        /// <summary>
        /// These flags follow the same rule as in QuotaOnResult: each becomes true once its
        /// matching element is read or its property is assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
        
        /// <summary>
        /// Nullable error code. It stays null if result-error-code is absent.
        /// </summary>
        private Nullable<long> resultErrorCodeField;
        
        /// <summary>
        /// Error message text. It is independent of ResultErrorCode; neither requires the other.
        /// </summary>
        private string resultErrorMessageField;
        
        /// <summary>
        /// Decimal job id. For example, a result-jobid of 42 deserializes to 42m, and
        /// ResultJobidSpecified becomes true through the setter.
        /// </summary>
        private Nullable<decimal> resultJobidField;
        
        /// <summary>
        /// Status text kept verbatim from result-status.
        /// </summary>
        private string resultStatusField;

        [System.Xml.Serialization.XmlElementAttribute("result-error-code")]
        public Nullable<long> ResultErrorCode {
            get {
                return this.resultErrorCodeField;
            }
            set {
                this.resultErrorCodeField = value;
                this.ResultErrorCodeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("result-error-message")]
        public string ResultErrorMessage {
            get {
                return this.resultErrorMessageField;
            }
            set {
                this.resultErrorMessageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("result-jobid")]
        public Nullable<decimal> ResultJobid {
            get {
                return this.resultJobidField;
            }
            set {
                this.resultJobidField = value;
                this.ResultJobidSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("result-status")]
        public string ResultStatus {
            get {
                return this.resultStatusField;
            }
            set {
                this.resultStatusField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Vserver.Perf {
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("perf-object-list-info")]
    public partial class PerfObjectListInfo : NaApi<PerfObjectListInfoResult> {
    }
}
namespace GaldaLor.Filer.Vserver.Perf {
    using System = global::System;
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class PerfObjectListInfoResult : ApiResult {
        
        /// <summary>
        /// Objects in the response, each read from an object-info element inside the objects
        /// wrapper. Null if the wrapper is absent, empty if it has no children. This result has no
        /// next-tag or num-records.
        /// </summary>
        private ObjectInfo[] objectsField;

        [System.Xml.Serialization.XmlArrayAttribute("objects")]
        [System.Xml.Serialization.XmlArrayItemAttribute("object-info")]
        public ObjectInfo[] Objects {
            get {
                return this.objectsField;
            }
            set {
                this.objectsField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Perf {
    using System = global::System;
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("perf-object-instance-list-info-iter")]
    public partial class PerfObjectInstanceListInfoIter : NaApi<PerfObjectInstanceListInfoIterResult> {
        /// <summary>
        /// Companion flag for MaxRecords. max-records is written only while this is true, and the
        /// MaxRecords setter sets it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        /// <summary>
        /// DesiredAttributes and Query are both InstanceInfo, the same type as the entries in
        /// PerfObjectInstanceListInfoIterResult.AttributesList.
        /// </summary>
        private InstanceInfo desiredAttributesField;
        
        /// <summary>
        /// Filter text sent as filter-data. Its syntax is not parsed or checked here.
        /// </summary>
        private string filterDataField;
        
        /// <summary>
        /// Backing value for max-records. It is ignored by the serializer unless
        /// MaxRecordsSpecified is true.
        /// </summary>
        private Nullable<long> maxRecordsField;
        
        /// <summary>
        /// Sent as objectname, one word, unlike the hyphenated element names elsewhere. The
        /// XmlElement attribute fixes that spelling whatever the property is called.
        /// </summary>
        private string objectnameField;
        
        /// <summary>
        /// Query template of type InstanceInfo. Null omits the query element.
        /// </summary>
        private InstanceInfo queryField;
        
        /// <summary>
        /// Tag string. Null omits the tag element.
        /// </summary>
        private string tagField;

        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public InstanceInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("filter-data")]
        public string FilterData {
            get {
                return this.filterDataField;
            }
            set {
                this.filterDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public Nullable<long> MaxRecords {
            get {
                return this.maxRecordsField;
            }
            set {
                this.maxRecordsField = value;
                // Assigning null here still sets MaxRecordsSpecified to true, because the flag is
                // raised on any assignment. Clear the flag afterwards to drop the element.
                this.MaxRecordsSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("objectname")]
        public string Objectname {
            get {
                return this.objectnameField;
            }
            set {
                this.objectnameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public InstanceInfo Query {
            get {
                return this.queryField;
            }
            set {
                this.queryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Perf {
    using System = global::System;
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class PerfObjectInstanceListInfoIterResult : ApiResult {
        
        /// <summary>
        /// Entries read from instance-info children of attributes-list. Null when the wrapper is
        /// missing.
        /// </summary>
        private InstanceInfo[] attributesListField;
        
        /// <summary>
        /// next-tag from the response. Null when absent, and the same string type as the request's
        /// Tag.
        /// </summary>
        private string nextTagField;
        
        /// <summary>
        /// Nullable count from num-records. Null when the element is absent.
        /// </summary>
        private Nullable<long> numRecordsField;

        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("instance-info")]
        public InstanceInfo[] AttributesList {
            get {
                return this.attributesListField;
            }
            set {
                this.attributesListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.nextTagField;
            }
            set {
                this.nextTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public Nullable<long> NumRecords {
            get {
                return this.numRecordsField;
            }
            set {
                this.numRecordsField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Vserver.Nfs {
    using System = global::System;
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("security-rule-info")]
    public partial class SecurityRuleInfo : NaSerializable {
        /// <summary>
        /// Companion flag for Nosuid. Its setter raises it, and only then is the nosuid element
        /// written. During deserialization it shows whether nosuid was present.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NosuidSpecified;
        
        /// <summary>
        /// anon is held as a string, not a number, so the value is sent and read exactly as given,
        /// with no conversion.
        /// </summary>
        private string anonField;
        
        /// <summary>
        /// Nullable bool for nosuid. Null with NosuidSpecified false means the element was not
        /// present.
        /// </summary>
        private Nullable<bool> nosuidField;
        
        /// <summary>
        /// Host list read from, or written to, the read-only wrapper.
        /// </summary>
        private ExportsHostnameInfo[] readOnlyField;
        
        /// <summary>
        /// Host list under the read-write wrapper.
        /// </summary>
        private ExportsHostnameInfo[] readWriteField;
        
        /// <summary>
        /// Host list under the root wrapper.
        /// </summary>
        private ExportsHostnameInfo[] rootField;
        
        /// <summary>
        /// Security flavors, each a sec-flavor-info element inside sec-flavor. Null omits the
        /// wrapper.
        /// </summary>
        private SecFlavorInfo[] secFlavorField;

        [System.Xml.Serialization.XmlElementAttribute("anon")]
        public string Anon {
            get {
                return this.anonField;
            }
            set {
                this.anonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("nosuid")]
        public Nullable<bool> Nosuid {
            get {
                return this.nosuidField;
            }
            set {
                this.nosuidField = value;
                this.NosuidSpecified = true;
            }
        }
        
        /// <summary>
        /// The same item name, exports-hostname-info, is used under read-only, read-write and root,
        /// so only the wrapper element decides which of the three arrays an entry lands in.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("read-only")]
        [System.Xml.Serialization.XmlArrayItemAttribute("exports-hostname-info")]
        public ExportsHostnameInfo[] ReadOnly {
            get {
                return this.readOnlyField;
            }
            set {
                this.readOnlyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("read-write")]
        [System.Xml.Serialization.XmlArrayItemAttribute("exports-hostname-info")]
        public ExportsHostnameInfo[] ReadWrite {
            get {
                return this.readWriteField;
            }
            set {
                this.readWriteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("root")]
        [System.Xml.Serialization.XmlArrayItemAttribute("exports-hostname-info")]
        public ExportsHostnameInfo[] Root {
            get {
                return this.rootField;
            }
            set {
                this.rootField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("sec-flavor")]
        [System.Xml.Serialization.XmlArrayItemAttribute("sec-flavor-info")]
        public SecFlavorInfo[] SecFlavor {
            get {
                return this.secFlavorField;
            }
            set {
                this.secFlavorField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Vserver.Net {
    using System = global::System;
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("net-ndp-neighbor-get-iter")]
    public partial class NetNdpNeighborGetIter : NaApi<NetNdpNeighborGetIterResult> {
        /// <summary>
        /// Companion flag for MaxRecords. While it is false, no max-records element is written for
        /// this request.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        /// <summary>
        /// Template of type NdpNeighborInfo, the same type as the entries in
        /// NetNdpNeighborGetIterResult.AttributesList. Null omits desired-attributes.
        /// </summary>
        private NdpNeighborInfo desiredAttributesField;
        
        /// <summary>
        /// Backing value for max-records. It is written only while MaxRecordsSpecified is true.
        /// </summary>
        private Nullable<long> maxRecordsField;
        
        /// <summary>
        /// Query template, also NdpNeighborInfo. Null omits the query element.
        /// </summary>
        private NdpNeighborInfo queryField;
        
        /// <summary>
        /// Tag string. Null omits the tag element.
        /// </summary>
        private string tagField;

        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public NdpNeighborInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public Nullable<long> MaxRecords {
            get {
                return this.maxRecordsField;
            }
            set {
                this.maxRecordsField = value;
                // Any assignment, including null, raises MaxRecordsSpecified. A request built
                // without touching MaxRecords therefore carries no max-records at all.
                this.MaxRecordsSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public NdpNeighborInfo Query {
            get {
                return this.queryField;
            }
            set {
                this.queryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Net {
    using System = global::System;
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NetNdpNeighborGetIterResult : ApiResult {
        
        /// <summary>
        /// Neighbor entries read from ndp-neighbor-info children of attributes-list. Null when the
        /// wrapper is missing, empty when it has no children.
        /// </summary>
        private NdpNeighborInfo[] attributesListField;
        
        /// <summary>
        /// next-tag from the response. Null when absent.
        /// </summary>
        private string nextTagField;
        
        /// <summary>
        /// Nullable num-records. Null when the element is absent.
        /// </summary>
        private Nullable<long> numRecordsField;

        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("ndp-neighbor-info")]
        public NdpNeighborInfo[] AttributesList {
            get {
                return this.attributesListField;
            }
            set {
                this.attributesListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.nextTagField;
            }
            set {
                this.nextTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public Nullable<long> NumRecords {
            get {
                return this.numRecordsField;
            }
            set {
                this.numRecordsField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Net {
    using System = global::System;
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("net-interface-get")]
    public partial class NetInterfaceGet : NaApi<NetInterfaceGetResult> {
        
        /// <summary>
        /// Template of type NetInterfaceInfo, the same type that NetInterfaceGetResult.Attributes
        /// holds. Null omits desired-attributes.
        /// </summary>
        private NetInterfaceInfo desiredAttributesField;
        
        /// <summary>
        /// Interface to look up, sent as interface-name. Null omits it, and this class does no
        /// validation.
        /// </summary>
        private string interfaceNameField;

        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public NetInterfaceInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("interface-name")]
        public string InterfaceName {
            get {
                return this.interfaceNameField;
            }
            set {
                this.interfaceNameField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Net {
    using System = global::System;
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NetInterfaceGetResult : ApiResult {
        
        /// <summary>
        /// A single record read from the attributes element. It is not an array, unlike the
        /// iterator results here, and it is null when the element is missing.
        /// </summary>
        private NetInterfaceInfo attributesField;

        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public NetInterfaceInfo Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Net {
    using System = global::System;
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("net-hosts-get")]
    public partial class NetHostsGet : NaApi<NetHostsGetResult> {
        
        /// <summary>
        /// Template of type HostsInfo, matching NetHostsGetResult.Attributes. Null omits
        /// desired-attributes.
        /// </summary>
        private HostsInfo desiredAttributesField;
        
        /// <summary>
        /// Address string sent as host-ip-address. It is not parsed here, so any text is passed
        /// through unchanged.
        /// </summary>
        private string hostIpAddressField;

        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public HostsInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("host-ip-address")]
        public string HostIpAddress {
            get {
                return this.hostIpAddressField;
            }
            set {
                this.hostIpAddressField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Net {
    using System = global::System;
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NetHostsGetResult : ApiResult {
        
        /// <summary>
        /// The single HostsInfo record under attributes. Null when the response has no attributes
        /// element.
        /// </summary>
        private HostsInfo attributesField;

        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public HostsInfo Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Net {
    using System = global::System;
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("net-dns-get")]
    public partial class NetDnsGet : NaApi<NetDnsGetResult> {
        
        /// <summary>
        /// The only member of this request: a NetDnsInfo template sent as desired-attributes. Left
        /// null, the request body carries no member elements from this class.
        /// </summary>
        private NetDnsInfo desiredAttributesField;

        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public NetDnsInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Net {
    using System = global::System;
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NetDnsGetResult : ApiResult {
        
        /// <summary>
        /// The single NetDnsInfo record under attributes. Null when that element is absent.
        /// </summary>
        private NetDnsInfo attributesField;

        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public NetDnsInfo Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Net {
    using System = global::System;
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("net-dns-create")]
    public partial class NetDnsCreate : NaApi<NetDnsCreateResult> {
        /// <summary>
        /// Companion flags for the value-typed options Attempts, ReturnRecord and Timeout. Each is
        /// raised by its own setter, and each of those elements is omitted while its flag is false.
        /// DnsState, Domains and NameServers have no flag; as reference types, they are left out by
        /// being null.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AttemptsSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TimeoutSpecified;
        
        /// <summary>
        /// Nullable int for attempts. It is written only while AttemptsSpecified is true.
        /// </summary>
        private Nullable<int> attemptsField;
        
        /// <summary>
        /// dns-state as a free string. No enum restricts its values in this class.
        /// </summary>
        private string dnsStateField;
        
        /// <summary>
        /// Each domain is written as a string element inside the domains wrapper. For example, two
        /// entries give a domains element with two string children. Null writes no wrapper.
        /// </summary>
        private string[] domainsField;
        
        /// <summary>
        /// Name servers, each written as an ip-address element inside name-servers. They are plain
        /// strings with no address parsing.
        /// </summary>
        private string[] nameServersField;
        
        /// <summary>
        /// Nullable bool for return-record. It is written only while ReturnRecordSpecified is true.
        /// </summary>
        private Nullable<bool> returnRecordField;
        
        /// <summary>
        /// Nullable int for timeout. It is written only while TimeoutSpecified is true.
        /// </summary>
        private Nullable<int> timeoutField;

        [System.Xml.Serialization.XmlElementAttribute("attempts")]
        public Nullable<int> Attempts {
            get {
                return this.attemptsField;
            }
            set {
                this.attemptsField = value;
                // For example, setting Attempts = 3 and leaving Timeout alone writes an attempts
                // element with 3 but no timeout element, since only AttemptsSpecified became true.
                this.AttemptsSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dns-state")]
        public string DnsState {
            get {
                return this.dnsStateField;
            }
            set {
                this.dnsStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("domains")]
        [System.Xml.Serialization.XmlArrayItemAttribute("string")]
        public string[] Domains {
            get {
                return this.domainsField;
            }
            set {
                this.domainsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("name-servers")]
        [System.Xml.Serialization.XmlArrayItemAttribute("ip-address")]
        public string[] NameServers {
            get {
                return this.nameServersField;
            }
            set {
                this.nameServersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("return-record")]
        public Nullable<bool> ReturnRecord {
            get {
                return this.returnRecordField;
            }
            set {
                this.returnRecordField = value;
                this.ReturnRecordSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("timeout")]
        public Nullable<int> Timeout {
            get {
                return this.timeoutField;
            }
            set {
                this.timeoutField = value;
                this.TimeoutSpecified = true;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Net {
    using System = global::System;
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NetDnsCreateResult : ApiResult {
        
        /// <summary>
        /// Record read from the result element, typed NetDnsInfo like NetDnsGetResult.Attributes.
        /// Null when the response carries no result element.
        /// </summary>
        private NetDnsInfo resultField;

        [System.Xml.Serialization.XmlElementAttribute("result")]
        public NetDnsInfo Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Net {
    using System = global::System;
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("net-ddns-get")]
    public partial class NetDdnsGet : NaApi<NetDdnsGetResult> {
        
        /// <summary>
        /// The only member here: a NetDdnsInfo template sent as desired-attributes. Null omits it.
        /// </summary>
        private NetDdnsInfo desiredAttributesField;

        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public NetDdnsInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Net {
    using System = global::System;
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NetDdnsGetResult : ApiResult {
        
        /// <summary>
        /// The single NetDdnsInfo record under attributes. Null when the element is absent.
        /// </summary>
        private NetDdnsInfo attributesField;

        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public NetDdnsInfo Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Net {
    using System = global::System;
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("net-arp-create")]
    public partial class NetArpCreate : NaApi<NetArpCreateResult> {
        
        /// <summary>
        /// MAC address as a plain string. Its format is not checked here, and null omits the mac
        /// element.
        /// </summary>
        private string macField;
        
        /// <summary>
        /// Host string sent as remotehost, the one-word spelling fixed by its XmlElement attribute.
        /// </summary>
        private string remotehostField;
        
        /// <summary>
        /// Vserver name. Null omits the vserver element.
        /// </summary>
        private string vserverField;

        [System.Xml.Serialization.XmlElementAttribute("mac")]
        public string Mac {
            get {
                return this.macField;
            }
            set {
                this.macField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("remotehost")]
        public string Remotehost {
            get {
                return this.remotehostField;
            }
            set {
                this.remotehostField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.vserverField;
            }
            set {
                this.vserverField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Net {
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NetArpCreateResult : ApiResult {
    }
}

namespace GaldaLor.Filer.Vserver.Netgroup {
    using System = global::System;
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("netgroups-file-get-iter")]
    public partial class NetgroupsFileGetIter : NaApi<NetgroupsFileGetIterResult> {
        /// <summary>
        /// Companion flag for MaxRecords. max-records appears in the request only after the setter
        /// has run or this field is set directly.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        /// <summary>
        /// Template of type NetgroupsFileConfigInfo, the same type as the entries in the result's
        /// AttributesList. Null omits desired-attributes.
        /// </summary>
        private NetgroupsFileConfigInfo desiredAttributesField;
        
        /// <summary>
        /// Backing value for max-records, gated by MaxRecordsSpecified.
        /// </summary>
        private Nullable<long> maxRecordsField;
        
        /// <summary>
        /// Query template, also NetgroupsFileConfigInfo. Null omits the query element.
        /// </summary>
        private NetgroupsFileConfigInfo queryField;
        
        /// <summary>
        /// Tag string. Null omits the tag element.
        /// </summary>
        private string tagField;

        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public NetgroupsFileConfigInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public Nullable<long> MaxRecords {
            get {
                return this.maxRecordsField;
            }
            set {
                this.maxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public NetgroupsFileConfigInfo Query {
            get {
                return this.queryField;
            }
            set {
                this.queryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Netgroup {
    using System = global::System;
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NetgroupsFileGetIterResult : ApiResult {
        
        /// <summary>
        /// Entries read from netgroups-file-config-info children of attributes-list. Null when the
        /// wrapper is missing.
        /// </summary>
        private NetgroupsFileConfigInfo[] attributesListField;
        
        /// <summary>
        /// next-tag from the response. It can be copied into NetgroupsFileGetIter.Tag.
        /// </summary>
        private string nextTagField;
        
        /// <summary>
        /// Nullable num-records. Null when absent.
        /// </summary>
        private Nullable<long> numRecordsField;

        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("netgroups-file-config-info")]
        public NetgroupsFileConfigInfo[] AttributesList {
            get {
                return this.attributesListField;
            }
            set {
                this.attributesListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.nextTagField;
            }
            set {
                this.nextTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public Nullable<long> NumRecords {
            get {
                return this.numRecordsField;
            }
            set {
                this.numRecordsField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Vserver.Ndmp {
    using System = global::System;
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("ndmp-password-info")]
    public partial class NdmpPasswordInfo : NaSerializable {
        
        /// <summary>
        /// Password text, held and serialized as an ordinary string element like the user and
        /// vserver names beside it.
        /// </summary>
        private string passwordField;
        
        /// <summary>
        /// User name for the user-name element. Null omits it.
        /// </summary>
        private string userNameField;
        
        /// <summary>
        /// Vserver name for vserver-name. Note the element here is vserver-name, not vserver as in
        /// other classes in this file.
        /// </summary>
        private string vserverNameField;

        [System.Xml.Serialization.XmlElementAttribute("password")]
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("user-name")]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vserver-name")]
        public string VserverName {
            get {
                return this.vserverNameField;
            }
            set {
                this.vserverNameField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Vserver.Nameservice {
    using System = global::System;
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("name-service-nis-statistics-get-iter")]
    public partial class NameServiceNisStatisticsGetIter : NaApi<NameServiceNisStatisticsGetIterResult> {
        /// <summary>
        /// Companion flag for MaxRecords. While false, no max-records element is written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        /// <summary>
        /// Template of type NameserviceNisStatistics, the same type as the result's AttributesList
        /// entries. Null omits desired-attributes.
        /// </summary>
        private NameserviceNisStatistics desiredAttributesField;
        
        /// <summary>
        /// Backing value for max-records, written only while MaxRecordsSpecified is true.
        /// </summary>
        private Nullable<long> maxRecordsField;
        
        /// <summary>
        /// Query template of the same type. Null omits the query element.
        /// </summary>
        private NameserviceNisStatistics queryField;
        
        /// <summary>
        /// Tag string. Null omits the tag element.
        /// </summary>
        private string tagField;

        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public NameserviceNisStatistics DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public Nullable<long> MaxRecords {
            get {
                return this.maxRecordsField;
            }
            set {
                this.maxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public NameserviceNisStatistics Query {
            get {
                return this.queryField;
            }
            set {
                this.queryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Nameservice {
    using System = global::System;
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NameServiceNisStatisticsGetIterResult : ApiResult {
        
        /// <summary>
        /// Statistics entries read from nameservice-nis-statistics children of attributes-list.
        /// Null when the wrapper is missing.
        /// </summary>
        private NameserviceNisStatistics[] attributesListField;
        
        /// <summary>
        /// next-tag from the response. Null when absent.
        /// </summary>
        private string nextTagField;
        
        /// <summary>
        /// Nullable num-records. Null when absent.
        /// </summary>
        private Nullable<long> numRecordsField;

        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("nameservice-nis-statistics")]
        public NameserviceNisStatistics[] AttributesList {
            get {
                return this.attributesListField;
            }
            set {
                this.attributesListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.nextTagField;
            }
            set {
                this.nextTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public Nullable<long> NumRecords {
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
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("name-mapping-unix-user-get")]
    public partial class NameMappingUnixUserGet : NaApi<NameMappingUnixUserGetResult> {
        
        /// <summary>
        /// Template of type UnixUserInfo, matching NameMappingUnixUserGetResult.Attributes. Null
        /// omits desired-attributes.
        /// </summary>
        private UnixUserInfo desiredAttributesField;
        
        /// <summary>
        /// User name to look up, sent as user-name. Null omits it.
        /// </summary>
        private string userNameField;

        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public UnixUserInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("user-name")]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.NameMapping {
    using System = global::System;
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NameMappingUnixUserGetResult : ApiResult {
        
        /// <summary>
        /// The single UnixUserInfo record under attributes. Null when the element is absent.
        /// </summary>
        private UnixUserInfo attributesField;

        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public UnixUserInfo Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.NameMapping {
    using System = global::System;
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("name-mapping-unix-user-create")]
    public partial class NameMappingUnixUserCreate : NaApi<NameMappingUnixUserCreateResult> {
        /// <summary>
        /// Companion flag for ReturnRecord only. The other nullable members of this class have no
        /// such flag.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
        
        /// <summary>
        /// Full name string for full-name. Null omits it.
        /// </summary>
        private string fullNameField;
        
        /// <summary>
        /// GroupId has no Specified companion here, unlike in NameMappingUnixGroupModify, so no
        /// flag raised by a setter governs its output.
        /// </summary>
        private Nullable<long> groupIdField;
        
        /// <summary>
        /// Nullable bool for return-record. It is written only while ReturnRecordSpecified is true.
        /// </summary>
        private Nullable<bool> returnRecordField;
        
        /// <summary>
        /// UserId is a Nullable&lt;long&gt; with no Specified companion. Like GroupId, its output
        /// is not gated by a flag.
        /// </summary>
        private Nullable<long> userIdField;
        
        /// <summary>
        /// User name for user-name. Null omits it.
        /// </summary>
        private string userNameField;

        [System.Xml.Serialization.XmlElementAttribute("full-name")]
        public string FullName {
            get {
                return this.fullNameField;
            }
            set {
                this.fullNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("group-id")]
        public Nullable<long> GroupId {
            get {
                return this.groupIdField;
            }
            set {
                this.groupIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("return-record")]
        public Nullable<bool> ReturnRecord {
            get {
                return this.returnRecordField;
            }
            set {
                this.returnRecordField = value;
                // Setting ReturnRecord = false still raises the flag, so a return-record element
                // with false is written. Leaving it unassigned sends nothing.
                this.ReturnRecordSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("user-id")]
        public Nullable<long> UserId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("user-name")]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.NameMapping {
    using System = global::System;
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NameMappingUnixUserCreateResult : ApiResult {
        
        /// <summary>
        /// Record read from the result element, typed UnixUserInfo. Null when the response carries
        /// no result element.
        /// </summary>
        private UnixUserInfo resultField;

        [System.Xml.Serialization.XmlElementAttribute("result")]
        public UnixUserInfo Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.NameMapping {
    using System = global::System;
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("name-mapping-unix-group-modify")]
    public partial class NameMappingUnixGroupModify : NaApi<NameMappingUnixGroupModifyResult> {
        /// <summary>
        /// Companion flag for GroupId. It is raised by the GroupId setter, and group-id is omitted
        /// while it stays false.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GroupIdSpecified;
        
        /// <summary>
        /// Nullable group id, written only while GroupIdSpecified is true.
        /// </summary>
        private Nullable<long> groupIdField;
        
        /// <summary>
        /// Group name for group-name. It is a reference type, so it is omitted by being null rather
        /// than by a flag.
        /// </summary>
        private string groupNameField;

        [System.Xml.Serialization.XmlElementAttribute("group-id")]
        public Nullable<long> GroupId {
            get {
                return this.groupIdField;
            }
            set {
                this.groupIdField = value;
                // A request that sets only GroupName sends just group-name. Once GroupId has been
                // assigned, group-id is added as well.
                this.GroupIdSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("group-name")]
        public string GroupName {
            get {
                return this.groupNameField;
            }
            set {
                this.groupNameField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.NameMapping {
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NameMappingUnixGroupModifyResult : ApiResult {
    }
}
