namespace GaldaLor.Filer.Cluster.Qos {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Result object for <see cref="GaldaLor.Filer.Cluster.Qos.QosSettingsReadAheadDestroyIter" />
    ///
    ///
    /// <br />
    /// This is a subset of the objects defined in galdalor.webservices.objectDefinition.qos.rev3000.objectdefinition, as shown below.
    /// The indentation shows the sub-object hierarchy, and for each object there is a list of the fields belonging
    /// to that object. Each object in the hierarchy is a complex type definition that has been included in this file.
    /// (All of the objects may not be shown, and only the fields in this subset of objects are included.) <br/>
    /// <ul>
    /// <li>base object definition (equivalent to extends="galdalor.webservices.objectDefinition:baseObjectDefinition" in base-object-definition.xsd)<br />
    ///     All objects contain two extra fields - instanceId and complexObjectState.
    /// <li>object definition (equivalent to extends="galdalor.webservices.objectDefinition:objectDefinition" in object-definition.xsd)<br />
    ///     All objects contain a XML namespace specifier optional element - xmlns
    /// <li>qos-settings-read-ahead-destroy-iter-info<br />
    ///   Results from deleting a QOS read-ahead class
    /// </ul>
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class QosSettingsReadAheadDestroyIterResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.Qos.QosSettingsReadAheadDestroyIterInfo[] FailureListField;
        private string NextTagField;
        private long? NumFailedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private long? NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        private GaldaLor.Filer.Cluster.Qos.QosSettingsReadAheadDestroyIterInfo[] SuccessListField;
        /// <summary>
        /// The list of read ahead classes not deleted.
        /// </summary>
        [XmlArrayItemAttribute("qos-settings-read-ahead-destroy-iter-info")]
        [XmlArrayAttribute("failure-list")]
        public GaldaLor.Filer.Cluster.Qos.QosSettingsReadAheadDestroyIterInfo[] FailureList {
            get { return FailureListField; }
            // Check for null as well as empty before iterating, because the failure-list element
            // may be absent from the response.
            set { FailureListField = value; }
        }

        /// <summary>
        /// The tag element indicates where in the list of requested read ahead classes the method stopped, such that
        /// a subsequent invocation will start at the next item in the list.  If not present, there are no more
        /// instances to retrieve and the iterator is complete.
        /// </summary>
        [XmlElementAttribute("next-tag")]
        public string NextTag {
            get { return NextTagField; }
            // If this element is absent, the iteration is complete. Otherwise, pass the value back
            // unchanged as Tag on the next QosSettingsReadAheadDestroyIter.
            set { NextTagField = value; }
        }

        /// <summary>
        /// The number of instances that failed.
        /// </summary>
        [XmlElementAttribute("num-failed")]
        public long? NumFailed {
            get { return NumFailedField; }
            // When the response is read, XmlSerializer calls this setter, which raises
            // NumFailedSpecified whenever the element was present.
            set { NumFailedField = value; NumFailedSpecified = true; }
        }

        /// <summary>
        /// The number of instances that succeeded.
        /// </summary>
        [XmlElementAttribute("num-succeeded")]
        public long? NumSucceeded {
            get { return NumSucceededField; }
            // Same as NumFailed: the setter raises NumSucceededSpecified when the value is read
            // from XML.
            set { NumSucceededField = value; NumSucceededSpecified = true; }
        }

        /// <summary>
        /// The list of read ahead classes deleted.
        /// </summary>
        [XmlArrayItemAttribute("qos-settings-read-ahead-destroy-iter-info")]
        [XmlArrayAttribute("success-list")]
        public GaldaLor.Filer.Cluster.Qos.QosSettingsReadAheadDestroyIterInfo[] SuccessList {
            get { return SuccessListField; }
            // Filled only when the request asked for it through ReturnSuccessList, whose stated
            // default is false. Expect it to be null or empty otherwise.
            set { SuccessListField = value; }
        }
    }
}
