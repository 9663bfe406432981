namespace GaldaLor.Filer.Cluster.Perf {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Retrieves the trace information based on the specified type
    ///
    ///
    /// <br />
    /// This is a subset of the objects defined in galdalor.webservices.objectDefinition.perf.rev3000.objectdefinition, as shown below.
    /// The indentation shows the sub-object hierarchy, and for each object there is a list of the fields belonging
    /// to that object. Each object in the hierarchy is a complex type definition that has been included in this file.
    /// (All of the objects may not be shown, and only the fields in this subset of objects are included.) <br/>
    /// <ul>
    /// <li>base object definition (equivalent to extends="galdalor.webservices.objectDefinition:baseObjectDefinition" in base-object-definition.xsd)<br />
    ///     All objects contain two extra fields - instanceId and complexObjectState.
    /// <li>object definition (equivalent to extends="galdalor.webservices.objectDefinition:objectDefinition" in object-definition.xsd)<br />
    ///     All objects contain a XML namespace specifier optional element - xmlns
    /// </ul>
    /// </summary>
    [XmlRootAttribute("perf-preset-get-iter")]
    public partial class PerfPresetGetIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Perf.PerfPresetGetIterResult> {
        private GaldaLor.Filer.Cluster.Perf.PresetInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.Perf.PresetInfo QueryField;
        private string TagField;
        /// <summary>
        /// The output object definition of the operation.
        /// </summary>
        [XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.Perf.PresetInfo DesiredAttributes {
            get { return DesiredAttributesField; }
            // DesiredAttributes and Query share the type PresetInfo but play different roles. This
            // one shapes which fields come back, while Query selects which records match.
            set { DesiredAttributesField = value; }
        }

        /// <summary>
        /// If unspecified, this argument defaults to 20, which is the maximum number of records per call.
        /// </summary>
        [XmlElementAttribute("max-records")]
        public long? MaxRecords {
            get { return MaxRecordsField; }
            // The summary gives 20 as both the default and the maximum. Get more records by
            // passing Tag on later calls rather than by raising this number.
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }

        /// <summary>
        /// The input instance information to be affected by the iter action.
        /// </summary>
        [XmlElementAttribute("query")]
        public GaldaLor.Filer.Cluster.Perf.PresetInfo Query {
            get { return QueryField; }
            // Null omits the query element, so no filter is sent.
            set { QueryField = value; }
        }

        /// <summary>
        /// The tag element is an opaque string that indicates the next record to process. The client response
        /// specifies the tag of the entry where the iteration ended (if there are additional records matching the
        /// request) or is empty (if there are no additional records matching the request).
        /// Set this field to empty (or do not specify the field) at the beginning of a new iteration. After that do
        /// not manipulate this field.
        /// </summary>
        [XmlElementAttribute("tag")]
        public string Tag {
            get { return TagField; }
            // Start with null, then feed back each result's NextTag unchanged until that NextTag
            // comes back empty.
            set { TagField = value; }
        }
    }
}
