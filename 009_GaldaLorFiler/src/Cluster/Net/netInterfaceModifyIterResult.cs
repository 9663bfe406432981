namespace GaldaLor.Filer.Cluster.Net {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Result object for <see cref="GaldaLor.Filer.Cluster.Net.NetInterfaceModifyIter" />
    ///
    ///
    /// <br />
    /// This is a subset of the objects defined in galdalor.webservices.objectDefinition.net_interface.rev3000.objectdefinition, as shown below.
    /// The indentation shows the sub-object hierarchy, and for each object there is a list of the fields belonging
    /// to that object. Each object in the hierarchy is a complex type definition that has been included in this file.
    /// (All of the objects may not be shown, and only the fields in this subset of objects are included.) <br/>
    /// <ul>
    /// <li>base object definition (equivalent to extends="galdalor.webservices.objectDefinition:baseObjectDefinition" in base-object-definition.xsd)<br />
    ///     All objects contain two extra fields - instanceId and complexObjectState.
    /// <li>object definition (equivalent to extends="galdalor.webservices.objectDefinition:objectDefinition" in object-definition.xsd)<br />
    ///     All objects contain a XML namespace specifier optional element - xmlns
    /// <li>net-interface-modify-iter-info<br />
    ///   The result of a net-interface-modify-iter operation for a particular logical interface object instance.
    /// </ul>
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class NetInterfaceModifyIterResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.Net.NetInterfaceModifyIterInfo[] FailureListField;
        private string NextTagField;
        private long? NumFailedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private long? NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        private GaldaLor.Filer.Cluster.Net.NetInterfaceModifyIterInfo[] SuccessListField;
        /// <summary>
        /// The list of logical interface modification operations that failed.
        /// </summary>
        [XmlArrayItemAttribute("net-interface-modify-iter-info")]
        [XmlArrayAttribute("failure-list")]
        public GaldaLor.Filer.Cluster.Net.NetInterfaceModifyIterInfo[] FailureList {
            // Check for null as well as empty before iterating, because the failure-list element
            // may be absent.
            get { return FailureListField; }
            set { FailureListField = value; }
        }

        /// <summary>
        /// The tag element indicates where in the list of logical interfaces the function stopped, such that a
        /// subsequent call will start at the next item in the list. This element is missing if there are no more
        /// items in the list.
        /// </summary>
        [XmlElementAttribute("next-tag")]
        public string NextTag {
            // If this element is missing, no interfaces remain. Otherwise, pass the value back as
            // Tag.
            get { return NextTagField; }
            set { NextTagField = value; }
        }

        /// <summary>
        /// Number of logical interface modify operations that failed.  Ignored on input and only valid on output if
        /// 'return-failure-list' is true.
        /// </summary>
        [XmlElementAttribute("num-failed")]
        public long? NumFailed {
            // Valid only when the request left ReturnFailureList true. The setter raises
            // NumFailedSpecified when the value is read from XML.
            get { return NumFailedField; }
            set { NumFailedField = value; NumFailedSpecified = true; }
        }

        /// <summary>
        /// Number of logical interface modify operations that succeeded.  Ignored on input and only valid on output
        /// if 'return-success-list' is true.
        /// </summary>
        [XmlElementAttribute("num-succeeded")]
        public long? NumSucceeded {
            // Valid only when the request set ReturnSuccessList to true. Read it together with
            // NumFailed to see how the whole call went.
            get { return NumSucceededField; }
            set { NumSucceededField = value; NumSucceededSpecified = true; }
        }

        /// <summary>
        /// The list of logical interface modification operations that succeeded.
        /// </summary>
        [XmlArrayItemAttribute("net-interface-modify-iter-info")]
        [XmlArrayAttribute("success-list")]
        public GaldaLor.Filer.Cluster.Net.NetInterfaceModifyIterInfo[] SuccessList {
            // Present only when ReturnSuccessList was true on the request.
            get { return SuccessListField; }
            set { SuccessListField = value; }
        }
    }
}
