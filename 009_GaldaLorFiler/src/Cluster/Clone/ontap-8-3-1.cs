/*
 * Defines the XML-mapped data types for a storage cluster's management calls. Record types derive
 * from GaldaLor.NaSerializable. Request types derive from GaldaLor.NaApi<T>, and each is paired by
 * its type argument with a result type that derives from GaldaLor.ApiResult and has the root
 * element "results". Every member is a property over a private backing field, and the
 * System.Xml.Serialization attributes set the element names, so the XmlSerializer can write a
 * request object as XML and read a reply back into its result type. Many optional numbers and
 * booleans pair a nullable value with an XmlIgnore'd Specified flag, which the value's setter
 * turns on and which the serializer checks before writing the element. The types never call each
 * other; they connect only by holding each other as element or array types, and C# merges repeated
 * namespace blocks such as ClusterImage and Cluster into one namespace each.
 */
namespace GaldaLor.Filer.Cluster.Clone {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// XmlRoot only applies when a CloneDeletionInfo is the top-level object being serialized. When
    /// the type sits inside another type, the attribute on that member supplies the element name
    /// instead.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("clone-deletion-info")]
    public class CloneDeletionInfo : GaldaLor.NaSerializable {
        
        /// <summary>
        /// Null and empty are different here. A null array leaves out the extension-info-list
        /// wrapper entirely, while a zero-length array writes an empty wrapper. When read back, a
        /// missing wrapper gives null and an empty wrapper gives a zero-length array.
        /// </summary>
        private ExtensionInfo[] extensionInfoListField;
        
        /// <summary>
        /// MinimumSize is kept as text, so the serializer never parses it, and any digits or unit
        /// suffix round-trip unchanged. Turning it into a number is left to the code that reads it.
        /// </summary>
        private string minimumSizeField;
        
        /// <summary>
        /// Volume and Vserver are written without any checks. An empty string still produces an
        /// empty element, whereas null produces no element at all.
        /// </summary>
        private string volumeField;
        
        private string vserverField;
        
        /// <summary>
        /// The two attributes nest the array. Entries are written as extension-info children inside
        /// one extension-info-list element, so a three-entry array gives one wrapper holding three
        /// extension-info elements.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("extension-info")]
        [System.Xml.Serialization.XmlArrayAttribute("extension-info-list")]
        public ExtensionInfo[] ExtensionInfoList {
            get {
                return this.extensionInfoListField;
            }
            set {
                this.extensionInfoListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("minimum-size")]
        public string MinimumSize {
            get {
                return this.minimumSizeField;
            }
            set {
                this.minimumSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("volume")]
        public string Volume {
            get {
                return this.volumeField;
            }
            set {
                this.volumeField = value;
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

namespace GaldaLor.Filer.Cluster.ClusterImage {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("ndu-node-update-info")]
    public class NduNodeUpdateInfo : GaldaLor.NaSerializable {
        
        /// <summary>
        /// As a nullable long, the duration holds whole numbers up to 9,223,372,036,854,775,807. If
        /// the XML text is not an integer in that range, the XmlSerializer throws instead of
        /// filling the object.
        /// </summary>
        private System.Nullable<long> nodeElapsedDurationField;
        
        /// <summary>
        /// Starts false, so a freshly built NduNodeUpdateInfo writes no node-elapsed-duration
        /// element until the duration property is assigned.
        /// </summary>
        private bool nodeElapsedDurationFieldSpecified;
        
        private string nodeNameField;
        
        private string nodeStatusField;
        
        [System.Xml.Serialization.XmlElementAttribute("node-elapsed-duration")]
        public System.Nullable<long> NodeElapsedDuration {
            get {
                return this.nodeElapsedDurationField;
            }
            set {
                this.nodeElapsedDurationField = value;
                // Any assignment turns the flag on, including an assignment of null. Nothing in
                // this class turns it back off, so a caller who wants the element dropped from a
                // reused object must set NodeElapsedDurationSpecified to false.
                this.NodeElapsedDurationSpecified = true;
            }
        }
        
        /// <summary>
        /// XmlIgnore keeps this flag itself out of the XML. The XmlSerializer still finds it
        /// through the naming pattern member name plus "Specified": when it is false the element is
        /// skipped on write, and on read the serializer sets it true if the element is present.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NodeElapsedDurationSpecified {
            get {
                return this.nodeElapsedDurationFieldSpecified;
            }
            set {
                this.nodeElapsedDurationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("node-name")]
        public string NodeName {
            get {
                return this.nodeNameField;
            }
            set {
                this.nodeNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("node-status")]
        public string NodeStatus {
            get {
                return this.nodeStatusField;
            }
            set {
                this.nodeStatusField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.ClusterImage {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("cluster-image-package-local-get")]
    public class ClusterImagePackageLocalGet : GaldaLor.NaApi<ClusterImagePackageLocalGetResult> {
        
        /// <summary>
        /// Has the same ClusterImagePackageLocalInfo type that the reply returns in Attributes.
        /// Whatever instance is assigned here is embedded as-is under desired-attributes.
        /// </summary>
        private ClusterImagePackageLocalInfo desiredAttributesField;
        
        /// <summary>
        /// Sent as plain text with no format check. If it is null, the package-version element is
        /// omitted.
        /// </summary>
        private string packageVersionField;
        
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public ClusterImagePackageLocalInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("package-version")]
        public string PackageVersion {
            get {
                return this.packageVersionField;
            }
            set {
                this.packageVersionField = value;
            }
        }
    }

    /// <summary>
    /// The root name "results" is shared with every other result class in this document, so the
    /// root element alone does not tell which result class a reply belongs to.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class ClusterImagePackageLocalGetResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// Stays null when the reply carries no attributes element. Code that reads it should check
        /// for null before going into the nested info object.
        /// </summary>
        private ClusterImagePackageLocalInfo attributesField;
        
        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public ClusterImagePackageLocalInfo Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.ClusterImage {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("cluster-image-get-iter")]
    public class ClusterImageGetIter : GaldaLor.NaApi<ClusterImageGetIterResult> {
        
        private ClusterImageInfo desiredAttributesField;
        
        /// <summary>
        /// The limit is a nullable long with a Specified flag. For example, setting MaxRecords =
        /// 100 turns the flag on and writes &lt;max-records&gt;100&lt;/max-records&gt;; leaving it
        /// untouched sends no limit element at all.
        /// </summary>
        private System.Nullable<long> maxRecordsField;
        
        /// <summary>
        /// Backing flag for MaxRecordsSpecified. It defaults to false, so a new request carries no
        /// max-records element.
        /// </summary>
        private bool maxRecordsFieldSpecified;
        
        /// <summary>
        /// Query and DesiredAttributes are separate elements even though they share a type.
        /// Assigning the same instance to both writes the same content twice, once under query and
        /// once under desired-attributes.
        /// </summary>
        private ClusterImageInfo queryField;
        
        /// <summary>
        /// Passed through unchanged. If it is null, no tag element is written.
        /// </summary>
        private string tagField;

        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public ClusterImageInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.maxRecordsField;
            }
            set {
                this.maxRecordsField = value;
                // As with the other flagged members, assigning MaxRecords = null still sets the
                // flag. To remove max-records from a reused request, set MaxRecordsSpecified to
                // false.
                this.MaxRecordsSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxRecordsSpecified {
            get {
                return this.maxRecordsFieldSpecified;
            }
            set {
                this.maxRecordsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public ClusterImageInfo Query {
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

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class ClusterImageGetIterResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// Each entry is read from a cluster-image-info element inside attributes-list. If the
        /// wrapper is missing, the array stays null rather than becoming empty.
        /// </summary>
        private ClusterImageInfo[] attributesListField;
        
        /// <summary>
        /// Like Tag on the request, NextTag is a plain string with no transformation, so a value
        /// read here can be copied into Tag unchanged. Nothing in these classes does that copy or
        /// loops over pages.
        /// </summary>
        private string nextTagField;
        
        /// <summary>
        /// Has no Specified flag, so a missing element simply leaves the count null. The code never
        /// checks this number against AttributesList.Length.
        /// </summary>
        private System.Nullable<long> numRecordsField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("cluster-image-info")]
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        public ClusterImageInfo[] AttributesList {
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

namespace GaldaLor.Filer.Cluster.ClusterPeer {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("cluster-peer-policy-modify")]
    public class ClusterPeerPolicyModify : GaldaLor.NaApi<ClusterPeerPolicyModifyResult> {
        
        /// <summary>
        /// When the flag is on, the XmlSerializer writes the boolean as "true" or "false".
        /// </summary>
        private System.Nullable<bool> isUnauthenticatedAccessPermittedField;
        
        private bool isUnauthenticatedAccessPermittedFieldSpecified;
        
        /// <summary>
        /// A nullable long, so the XML text must be a whole number within the long range, or
        /// reading fails.
        /// </summary>
        private System.Nullable<long> passphraseMinlengthField;
        
        private bool passphraseMinlengthFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("is-unauthenticated-access-permitted")]
        public System.Nullable<bool> IsUnauthenticatedAccessPermitted {
            get {
                return this.isUnauthenticatedAccessPermittedField;
            }
            set {
                this.isUnauthenticatedAccessPermittedField = value;
                // The flag, not the value, controls whether the element is written. Assigning
                // false therefore still sends the element, containing false.
                this.IsUnauthenticatedAccessPermittedSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUnauthenticatedAccessPermittedSpecified {
            get {
                return this.isUnauthenticatedAccessPermittedFieldSpecified;
            }
            set {
                this.isUnauthenticatedAccessPermittedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("passphrase-minlength")]
        public System.Nullable<long> PassphraseMinlength {
            get {
                return this.passphraseMinlengthField;
            }
            set {
                this.passphraseMinlengthField = value;
                this.PassphraseMinlengthSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PassphraseMinlengthSpecified {
            get {
                return this.passphraseMinlengthFieldSpecified;
            }
            set {
                this.passphraseMinlengthFieldSpecified = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class ClusterPeerPolicyModifyResult : GaldaLor.ApiResult {
    }
}

namespace GaldaLor.Filer.Cluster.ClusterPeer {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("cluster-peer-authn-offer-get")]
    public class ClusterPeerAuthnOfferGet : GaldaLor.NaApi<ClusterPeerAuthnOfferGetResult> {
        
        private ClusterPeerAuthnOffer desiredAttributesField;
        
        /// <summary>
        /// Written without any check. A null name leaves out the peer-cluster-name element
        /// entirely.
        /// </summary>
        private string peerClusterNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public ClusterPeerAuthnOffer DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("peer-cluster-name")]
        public string PeerClusterName {
            get {
                return this.peerClusterNameField;
            }
            set {
                this.peerClusterNameField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class ClusterPeerAuthnOfferGetResult : GaldaLor.ApiResult {
        
        private ClusterPeerAuthnOffer attributesField;
        
        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public ClusterPeerAuthnOffer Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.Cluster {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("cluster-node-info")]
    public class ClusterNodeInfo : GaldaLor.NaSerializable {
        
        /// <summary>
        /// On read, the XmlSerializer parses booleans in the XML Schema form, accepting "true",
        /// "false", "1" and "0". Any other text makes deserialization throw.
        /// </summary>
        private System.Nullable<bool> isNodeEligibleField;
        
        private bool isNodeEligibleFieldSpecified;
        
        private System.Nullable<bool> isNodeEpsilonField;
        
        private bool isNodeEpsilonFieldSpecified;
        
        private System.Nullable<bool> isNodeHealthyField;
        
        private bool isNodeHealthyFieldSpecified;
        
        /// <summary>
        /// NodeName and NodeUuid are stored as text. The UUID is never parsed as a Guid, so any
        /// spelling the XML carries passes through unchanged.
        /// </summary>
        private string nodeNameField;
        
        private string nodeUuidField;
        
        [System.Xml.Serialization.XmlElementAttribute("is-node-eligible")]
        public System.Nullable<bool> IsNodeEligible {
            get {
                return this.isNodeEligibleField;
            }
            set {
                this.isNodeEligibleField = value;
                // Assigning true or false both turn the flag on. Assigning null also turns it on,
                // so the flag alone cannot tell whether a real value is present.
                this.IsNodeEligibleSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsNodeEligibleSpecified {
            get {
                return this.isNodeEligibleFieldSpecified;
            }
            set {
                this.isNodeEligibleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-node-epsilon")]
        public System.Nullable<bool> IsNodeEpsilon {
            get {
                return this.isNodeEpsilonField;
            }
            set {
                this.isNodeEpsilonField = value;
                this.IsNodeEpsilonSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsNodeEpsilonSpecified {
            get {
                return this.isNodeEpsilonFieldSpecified;
            }
            set {
                this.isNodeEpsilonFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-node-healthy")]
        public System.Nullable<bool> IsNodeHealthy {
            get {
                return this.isNodeHealthyField;
            }
            set {
                this.isNodeHealthyField = value;
                this.IsNodeHealthySpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsNodeHealthySpecified {
            get {
                return this.isNodeHealthyFieldSpecified;
            }
            set {
                this.isNodeHealthyFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("node-name")]
        public string NodeName {
            get {
                return this.nodeNameField;
            }
            set {
                this.nodeNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("node-uuid")]
        public string NodeUuid {
            get {
                return this.nodeUuidField;
            }
            set {
                this.nodeUuidField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.Cluster {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("cluster-node-get")]
    public class ClusterNodeGet : GaldaLor.NaApi<ClusterNodeGetResult> {
        
        /// <summary>
        /// A non-null template is always written. A new ClusterNodeInfo with every flag false and
        /// both strings null produces an empty desired-attributes element, while a null template
        /// produces no element.
        /// </summary>
        private ClusterNodeInfo desiredAttributesField;
        
        private string nodeNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public ClusterNodeInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("node-name")]
        public string NodeName {
            get {
                return this.nodeNameField;
            }
            set {
                this.nodeNameField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class ClusterNodeGetResult : GaldaLor.ApiResult {
        
        private ClusterNodeInfo attributesField;
        
        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public ClusterNodeInfo Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.Cluster {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("cluster-log-forward-info")]
    public class ClusterLogForwardInfo : GaldaLor.NaSerializable {
        
        private string destinationField;
        
        private string facilityField;
        
        /// <summary>
        /// Because of its flag, this value is written only after it has been assigned, so leaving
        /// it unset sends no force element.
        /// </summary>
        private System.Nullable<bool> forceField;
        
        private bool forceFieldSpecified;
        
        /// <summary>
        /// A nullable 32-bit int. For example, 514 and 65535 both fit, but XML text above
        /// 2,147,483,647 fails to read.
        /// </summary>
        private System.Nullable<int> portField;
        
        private bool portFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("destination")]
        public string Destination {
            get {
                return this.destinationField;
            }
            set {
                this.destinationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("facility")]
        public string Facility {
            get {
                return this.facilityField;
            }
            set {
                this.facilityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("force")]
        public System.Nullable<bool> Force {
            get {
                return this.forceField;
            }
            set {
                this.forceField = value;
                this.ForceSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ForceSpecified {
            get {
                return this.forceFieldSpecified;
            }
            set {
                this.forceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("port")]
        public System.Nullable<int> Port {
            get {
                return this.portField;
            }
            set {
                this.portField = value;
                this.PortSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PortSpecified {
            get {
                return this.portFieldSpecified;
            }
            set {
                this.portFieldSpecified = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.Cluster {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("cluster-log-forward-destroy")]
    public class ClusterLogForwardDestroy : GaldaLor.NaApi<ClusterLogForwardDestroyResult> {
        
        private string destinationField;
        
        /// <summary>
        /// Nothing here records whether Port was assigned. Whether the port element appears depends
        /// only on the nullable value itself.
        /// </summary>
        private System.Nullable<int> portField;

        [System.Xml.Serialization.XmlElementAttribute("destination")]
        public string Destination {
            get {
                return this.destinationField;
            }
            set {
                this.destinationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("port")]
        public System.Nullable<int> Port {
            get {
                return this.portField;
            }
            set {
                this.portField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class ClusterLogForwardDestroyResult : GaldaLor.ApiResult {
    }
}

namespace GaldaLor.Filer.Cluster.DiskEncrypt {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("disk-encrypt-modify-iter-info")]
    public class DiskEncryptModifyIterInfo : GaldaLor.NaSerializable {
        
        private DiskEncryptInfo diskEncryptKeyField;
        
        /// <summary>
        /// The error code is optional through its flag. Reading sets the flag only when an
        /// error-code element is present, so checking ErrorCodeSpecified tells whether the code was
        /// absent or truly given.
        /// </summary>
        private System.Nullable<long> errorCodeField;
        
        private bool errorCodeFieldSpecified;
        
        /// <summary>
        /// Omitted when null, and stored as text without any check.
        /// </summary>
        private string errorMessageField;
        
        [System.Xml.Serialization.XmlElementAttribute("disk-encrypt-key")]
        public DiskEncryptInfo DiskEncryptKey {
            get {
                return this.diskEncryptKeyField;
            }
            set {
                this.diskEncryptKeyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("error-code")]
        public System.Nullable<long> ErrorCode {
            get {
                return this.errorCodeField;
            }
            set {
                this.errorCodeField = value;
                this.ErrorCodeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ErrorCodeSpecified {
            get {
                return this.errorCodeFieldSpecified;
            }
            set {
                this.errorCodeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("error-message")]
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.Dashboard {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("dashboard-alarm-info")]
    public class DashboardAlarmInfo : GaldaLor.NaSerializable {
        
        private string dashboardMetricTypeField;
        
        /// <summary>
        /// HighValue and LastValue are text, not numbers. Comparing them as strings puts "9" after
        /// "10", so numeric comparisons need the values parsed first.
        /// </summary>
        private string highValueField;
        
        private string lastValueField;
        
        private string nodeField;
        
        private string objectNameField;
        
        /// <summary>
        /// State is a string rather than an enum, so any value in the reply is accepted as it
        /// stands.
        /// </summary>
        private string stateField;
        
        [System.Xml.Serialization.XmlElementAttribute("dashboard-metric-type")]
        public string DashboardMetricType {
            get {
                return this.dashboardMetricTypeField;
            }
            set {
                this.dashboardMetricTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("high-value")]
        public string HighValue {
            get {
                return this.highValueField;
            }
            set {
                this.highValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("last-value")]
        public string LastValue {
            get {
                return this.lastValueField;
            }
            set {
                this.lastValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                return this.nodeField;
            }
            set {
                this.nodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("object-name")]
        public string ObjectName {
            get {
                return this.objectNameField;
            }
            set {
                this.objectNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("state")]
        public string State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.Ems {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("ems-message-info")]
    public class EmsMessageInfo : GaldaLor.NaSerializable {
        
        private string emsSeverityField;
        
        private string eventField;
        
        /// <summary>
        /// An optional nullable long. The flag stays false after reading if event-xml-len was
        /// absent.
        /// </summary>
        private System.Nullable<long> eventXmlLenField;
        
        private bool eventXmlLenFieldSpecified;
        
        /// <summary>
        /// Decimal holds integers up to 79,228,162,514,264,337,593,543,950,335. That includes
        /// 18,446,744,073,709,551,615, which is larger than a long can hold.
        /// </summary>
        private System.Nullable<decimal> kernelGenField;
        
        private bool kernelGenFieldSpecified;
        
        private System.Nullable<decimal> kernelSeqNumField;
        
        private bool kernelSeqNumFieldSpecified;
        
        private string messageNameField;
        
        private string nodeField;
        
        /// <summary>
        /// The flag works as with the other optional numbers. A value of 0 that was actually read
        /// still sets the flag, which makes it different from an absent element.
        /// </summary>
        private System.Nullable<long> numSuppressedSinceLastField;
        
        private bool numSuppressedSinceLastFieldSpecified;
        
        /// <summary>
        /// Entries are written as parameter children inside a parameters element. If the wrapper is
        /// missing on read, this array stays null.
        /// </summary>
        private Parameter[] parametersField;
        
        /// <summary>
        /// Non-nullable with no flag, so it is always written. A new instance sends seq-num 0, and
        /// on read a missing element also leaves 0, which cannot be told apart from a real 0.
        /// </summary>
        private decimal seqNumField;
        
        private string severityField;
        
        private string sourceField;
        
        /// <summary>
        /// A 32-bit int that is always written and defaults to 0. XML text above 2,147,483,647 or
        /// below −2,147,483,648 makes reading fail.
        /// </summary>
        private int timeField;
        
        [System.Xml.Serialization.XmlElementAttribute("ems-severity")]
        public string EmsSeverity {
            get {
                return this.emsSeverityField;
            }
            set {
                this.emsSeverityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("event")]
        public string Event {
            get {
                return this.eventField;
            }
            set {
                this.eventField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("event-xml-len")]
        public System.Nullable<long> EventXmlLen {
            get {
                return this.eventXmlLenField;
            }
            set {
                this.eventXmlLenField = value;
                this.EventXmlLenSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventXmlLenSpecified {
            get {
                return this.eventXmlLenFieldSpecified;
            }
            set {
                this.eventXmlLenFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("kernel-gen")]
        public System.Nullable<decimal> KernelGen {
            get {
                return this.kernelGenField;
            }
            set {
                this.kernelGenField = value;
                this.KernelGenSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KernelGenSpecified {
            get {
                return this.kernelGenFieldSpecified;
            }
            set {
                this.kernelGenFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("kernel-seq-num")]
        public System.Nullable<decimal> KernelSeqNum {
            get {
                return this.kernelSeqNumField;
            }
            set {
                this.kernelSeqNumField = value;
                this.KernelSeqNumSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KernelSeqNumSpecified {
            get {
                return this.kernelSeqNumFieldSpecified;
            }
            set {
                this.kernelSeqNumFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("message-name")]
        public string MessageName {
            get {
                return this.messageNameField;
            }
            set {
                this.messageNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                return this.nodeField;
            }
            set {
                this.nodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-suppressed-since-last")]
        public System.Nullable<long> NumSuppressedSinceLast {
            get {
                return this.numSuppressedSinceLastField;
            }
            set {
                this.numSuppressedSinceLastField = value;
                this.NumSuppressedSinceLastSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumSuppressedSinceLastSpecified {
            get {
                return this.numSuppressedSinceLastFieldSpecified;
            }
            set {
                this.numSuppressedSinceLastFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("parameter")]
        [System.Xml.Serialization.XmlArrayAttribute("parameters")]
        public Parameter[] Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("seq-num")]
        public decimal SeqNum {
            get {
                return this.seqNumField;
            }
            set {
                this.seqNumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("severity")]
        public string Severity {
            get {
                return this.severityField;
            }
            set {
                this.severityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("source")]
        public string Source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("time")]
        public int Time {
            get {
                return this.timeField;
            }
            set {
                this.timeField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.Ems {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("ems-message-get")]
    public class EmsMessageGet : GaldaLor.NaApi<EmsMessageGetResult> {
        
        private EmsMessageInfo desiredAttributesField;
        
        private string nodeField;
        
        /// <summary>
        /// Always sent because it is not nullable and has no flag. If the caller never assigns it,
        /// the request carries seq-num 0.
        /// </summary>
        private decimal seqNumField;
        
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public EmsMessageInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                return this.nodeField;
            }
            set {
                this.nodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("seq-num")]
        public decimal SeqNum {
            get {
                return this.seqNumField;
            }
            set {
                this.seqNumField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class EmsMessageGetResult : GaldaLor.ApiResult {
        
        private EmsMessageInfo attributesField;
        
        /// <summary>
        /// IsNullable=false means a null Attributes is left out of the XML rather than written with
        /// xsi:nil.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("attributes", IsNullable=false)]
        public EmsMessageInfo Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.Fcp {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("fcp-adapter-stats-info")]
    public class FcpAdapterStatsInfo : GaldaLor.NaSerializable {
        
        private string adapterField;
        
        /// <summary>
        /// The unflagged counters have no companion that records whether a value was set. Null is
        /// the only sign that a counter was missing.
        /// </summary>
        private System.Nullable<long> adapterResetsField;
        
        private System.Nullable<long> crcErrorsField;
        
        private System.Nullable<long> discardedFramesField;
        
        private System.Nullable<long> frameOverrunsField;
        
        private System.Nullable<long> frameUnderrunsField;
        
        private System.Nullable<long> initiatorsConnectedField;
        
        private System.Nullable<long> invalidXmitWordsField;
        
        /// <summary>
        /// One of the three SFP booleans that have flags. The flag stays false unless the element
        /// was read or the property was assigned.
        /// </summary>
        private System.Nullable<bool> isSfpDiagnosticsInternallyCalibratedField;
        
        private bool isSfpDiagnosticsInternallyCalibratedFieldSpecified;
        
        /// <summary>
        /// Unlike its neighbours, this boolean has no Specified flag.
        /// </summary>
        private System.Nullable<bool> isSfpOpticalTransceiverValidField;
        
        private System.Nullable<bool> isSfpRxPowerInRangeField;
        
        private bool isSfpRxPowerInRangeFieldSpecified;
        
        private System.Nullable<bool> isSfpTxPowerInRangeField;
        
        private bool isSfpTxPowerInRangeFieldSpecified;
        
        private System.Nullable<long> linkBreaksField;
        
        private System.Nullable<long> lipResetsField;
        
        private System.Nullable<long> lrReceivedField;
        
        private System.Nullable<long> lrSentField;
        
        private string nodeField;
        
        private System.Nullable<long> nosReceivedField;
        
        private System.Nullable<long> olsReceivedField;
        
        private System.Nullable<long> protocolErrorsField;
        
        private System.Nullable<long> queueDepthField;
        
        private System.Nullable<long> scsiRequestsDroppedField;
        
        /// <summary>
        /// The SFP text fields are copied as-is, with no parsing and no length check. A null field
        /// leaves out its element.
        /// </summary>
        private string sfpConnectorField;
        
        private string sfpDateCodeField;
        
        private string sfpEncodingField;
        
        private string sfpFcSpeedcapabilitiesField;
        
        private string sfpFormfactorField;
        
        private string sfpPartNumberField;
        
        private string sfpRevField;
        
        /// <summary>
        /// SfpRxPower and SfpTxPower are text, while IsSfpRxPowerInRange and IsSfpTxPowerInRange
        /// are separate booleans. No code here derives either one from the other.
        /// </summary>
        private string sfpRxPowerField;
        
        private string sfpSerialNumberField;
        
        private string sfpTxPowerField;
        
        private string sfpVendorNameField;
        
        private string sfpVendorOuiField;
        
        /// <summary>
        /// A nullable long with a flag. Reading text outside the long range throws.
        /// </summary>
        private System.Nullable<long> sfpWavelengthField;
        
        private bool sfpWavelengthFieldSpecified;
        
        private System.Nullable<long> spuriousInterruptsField;
        
        private System.Nullable<long> totalLoginsField;
        
        private System.Nullable<long> totalLogoutsField;
        
        [System.Xml.Serialization.XmlElementAttribute("adapter")]
        public string Adapter {
            get {
                return this.adapterField;
            }
            set {
                this.adapterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("adapter-resets")]
        public System.Nullable<long> AdapterResets {
            get {
                return this.adapterResetsField;
            }
            set {
                this.adapterResetsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("crc-errors")]
        public System.Nullable<long> CrcErrors {
            get {
                return this.crcErrorsField;
            }
            set {
                this.crcErrorsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("discarded-frames")]
        public System.Nullable<long> DiscardedFrames {
            get {
                return this.discardedFramesField;
            }
            set {
                this.discardedFramesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("frame-overruns")]
        public System.Nullable<long> FrameOverruns {
            get {
                return this.frameOverrunsField;
            }
            set {
                this.frameOverrunsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("frame-underruns")]
        public System.Nullable<long> FrameUnderruns {
            get {
                return this.frameUnderrunsField;
            }
            set {
                this.frameUnderrunsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("initiators-connected")]
        public System.Nullable<long> InitiatorsConnected {
            get {
                return this.initiatorsConnectedField;
            }
            set {
                this.initiatorsConnectedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("invalid-xmit-words")]
        public System.Nullable<long> InvalidXmitWords {
            get {
                return this.invalidXmitWordsField;
            }
            set {
                this.invalidXmitWordsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-sfp-diagnostics-internally-calibrated")]
        public System.Nullable<bool> IsSfpDiagnosticsInternallyCalibrated {
            get {
                return this.isSfpDiagnosticsInternallyCalibratedField;
            }
            set {
                this.isSfpDiagnosticsInternallyCalibratedField = value;
                this.IsSfpDiagnosticsInternallyCalibratedSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsSfpDiagnosticsInternallyCalibratedSpecified {
            get {
                return this.isSfpDiagnosticsInternallyCalibratedFieldSpecified;
            }
            set {
                this.isSfpDiagnosticsInternallyCalibratedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-sfp-optical-transceiver-valid")]
        public System.Nullable<bool> IsSfpOpticalTransceiverValid {
            get {
                return this.isSfpOpticalTransceiverValidField;
            }
            set {
                this.isSfpOpticalTransceiverValidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-sfp-rx-power-in-range")]
        public System.Nullable<bool> IsSfpRxPowerInRange {
            get {
                return this.isSfpRxPowerInRangeField;
            }
            set {
                this.isSfpRxPowerInRangeField = value;
                this.IsSfpRxPowerInRangeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsSfpRxPowerInRangeSpecified {
            get {
                return this.isSfpRxPowerInRangeFieldSpecified;
            }
            set {
                this.isSfpRxPowerInRangeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-sfp-tx-power-in-range")]
        public System.Nullable<bool> IsSfpTxPowerInRange {
            get {
                return this.isSfpTxPowerInRangeField;
            }
            set {
                this.isSfpTxPowerInRangeField = value;
                this.IsSfpTxPowerInRangeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsSfpTxPowerInRangeSpecified {
            get {
                return this.isSfpTxPowerInRangeFieldSpecified;
            }
            set {
                this.isSfpTxPowerInRangeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("link-breaks")]
        public System.Nullable<long> LinkBreaks {
            get {
                return this.linkBreaksField;
            }
            set {
                this.linkBreaksField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("lip-resets")]
        public System.Nullable<long> LipResets {
            get {
                return this.lipResetsField;
            }
            set {
                this.lipResetsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("lr-received")]
        public System.Nullable<long> LrReceived {
            get {
                return this.lrReceivedField;
            }
            set {
                this.lrReceivedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("lr-sent")]
        public System.Nullable<long> LrSent {
            get {
                return this.lrSentField;
            }
            set {
                this.lrSentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                return this.nodeField;
            }
            set {
                this.nodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("nos-received")]
        public System.Nullable<long> NosReceived {
            get {
                return this.nosReceivedField;
            }
            set {
                this.nosReceivedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ols-received")]
        public System.Nullable<long> OlsReceived {
            get {
                return this.olsReceivedField;
            }
            set {
                this.olsReceivedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("protocol-errors")]
        public System.Nullable<long> ProtocolErrors {
            get {
                return this.protocolErrorsField;
            }
            set {
                this.protocolErrorsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("queue-depth")]
        public System.Nullable<long> QueueDepth {
            get {
                return this.queueDepthField;
            }
            set {
                this.queueDepthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("scsi-requests-dropped")]
        public System.Nullable<long> ScsiRequestsDropped {
            get {
                return this.scsiRequestsDroppedField;
            }
            set {
                this.scsiRequestsDroppedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sfp-connector")]
        public string SfpConnector {
            get {
                return this.sfpConnectorField;
            }
            set {
                this.sfpConnectorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sfp-date-code")]
        public string SfpDateCode {
            get {
                return this.sfpDateCodeField;
            }
            set {
                this.sfpDateCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sfp-encoding")]
        public string SfpEncoding {
            get {
                return this.sfpEncodingField;
            }
            set {
                this.sfpEncodingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sfp-fc-speedcapabilities")]
        public string SfpFcSpeedcapabilities {
            get {
                return this.sfpFcSpeedcapabilitiesField;
            }
            set {
                this.sfpFcSpeedcapabilitiesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sfp-formfactor")]
        public string SfpFormfactor {
            get {
                return this.sfpFormfactorField;
            }
            set {
                this.sfpFormfactorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sfp-part-number")]
        public string SfpPartNumber {
            get {
                return this.sfpPartNumberField;
            }
            set {
                this.sfpPartNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sfp-rev")]
        public string SfpRev {
            get {
                return this.sfpRevField;
            }
            set {
                this.sfpRevField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sfp-rx-power")]
        public string SfpRxPower {
            get {
                return this.sfpRxPowerField;
            }
            set {
                this.sfpRxPowerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sfp-serial-number")]
        public string SfpSerialNumber {
            get {
                return this.sfpSerialNumberField;
            }
            set {
                this.sfpSerialNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sfp-tx-power")]
        public string SfpTxPower {
            get {
                return this.sfpTxPowerField;
            }
            set {
                this.sfpTxPowerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sfp-vendor-name")]
        public string SfpVendorName {
            get {
                return this.sfpVendorNameField;
            }
            set {
                this.sfpVendorNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sfp-vendor-oui")]
        public string SfpVendorOui {
            get {
                return this.sfpVendorOuiField;
            }
            set {
                this.sfpVendorOuiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sfp-wavelength")]
        public System.Nullable<long> SfpWavelength {
            get {
                return this.sfpWavelengthField;
            }
            set {
                this.sfpWavelengthField = value;
                this.SfpWavelengthSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SfpWavelengthSpecified {
            get {
                return this.sfpWavelengthFieldSpecified;
            }
            set {
                this.sfpWavelengthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("spurious-interrupts")]
        public System.Nullable<long> SpuriousInterrupts {
            get {
                return this.spuriousInterruptsField;
            }
            set {
                this.spuriousInterruptsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("total-logins")]
        public System.Nullable<long> TotalLogins {
            get {
                return this.totalLoginsField;
            }
            set {
                this.totalLoginsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("total-logouts")]
        public System.Nullable<long> TotalLogouts {
            get {
                return this.totalLogoutsField;
            }
            set {
                this.totalLogoutsField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.Fcp {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Describes one connected initiator: the node name, a port address and a port name, plus two
    /// arrays, one of initiator groups and one of port name aliases.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("fcp-connected-initiator-info")]
    public class FcpConnectedInitiatorInfo : GaldaLor.NaSerializable {
        
        /// <summary>
        /// Igroup is found by C# lookup outward from GaldaLor.Filer.Cluster.Fcp. A namespace or
        /// type named Igroup declared nearer, for example inside Fcp, would change what this binds
        /// to.
        /// </summary>
        private Igroup.InitiatorGroupListInfo[] initiatorGroupListField;
        
        /// <summary>
        /// A plain string that is left out of the XML when null.
        /// </summary>
        private string nodeNameField;
        
        /// <summary>
        /// A nullable long without a flag. The port address is stored as a number, so XML text that
        /// is not a decimal integer fails to read.
        /// </summary>
        private System.Nullable<long> portAddressField;
        
        private string portNameField;
        
        /// <summary>
        /// Items are read from portname-alias-name elements inside a portname-alias-list wrapper,
        /// and the array stays null if the wrapper is absent.
        /// </summary>
        private PortnameAliasName[] portnameAliasListField;
        
        /// <summary>
        /// The items in this array are initiator-group-list-info elements nested inside one
        /// initiator-group-list wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("initiator-group-list-info")]
        [System.Xml.Serialization.XmlArrayAttribute("initiator-group-list")]
        public Igroup.InitiatorGroupListInfo[] InitiatorGroupList {
            get {
                return this.initiatorGroupListField;
            }
            set {
                this.initiatorGroupListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("node-name")]
        public string NodeName {
            get {
                return this.nodeNameField;
            }
            set {
                this.nodeNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("port-address")]
        public System.Nullable<long> PortAddress {
            get {
                return this.portAddressField;
            }
            set {
                this.portAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("port-name")]
        public string PortName {
            get {
                return this.portNameField;
            }
            set {
                this.portNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("portname-alias-name")]
        [System.Xml.Serialization.XmlArrayAttribute("portname-alias-list")]
        public PortnameAliasName[] PortnameAliasList {
            get {
                return this.portnameAliasListField;
            }
            set {
                this.portnameAliasListField = value;
            }
        }
    }
}
