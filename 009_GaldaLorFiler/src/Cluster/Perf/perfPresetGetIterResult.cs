namespace GaldaLor.Filer.Cluster.Perf {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Result object for <see cref="GaldaLor.Filer.Cluster.Perf.PerfPresetGetIter" />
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
    /// <li>preset-info<br />
    ///   Performance preset trace information for each Data ONTAP&#174; release.
    /// </ul>
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class PerfPresetGetIterResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.Perf.PresetInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Attributes of the desired-attributes
        /// </summary>
        [XmlArrayItemAttribute("preset-info")]
        [XmlArrayAttribute("attributes-list")]
        public GaldaLor.Filer.Cluster.Perf.PresetInfo[] AttributesList {
            get { return AttributesListField; }
            // Check for null before iterating, because the attributes-list element may be absent.
            // Its length is expected to match NumRecords.
            set { AttributesListField = value; }
        }

        /// <summary>
        /// The value of the tag element denotes where to continue the iteration in the next call. If the value is
        /// empty, the iteration is complete.
        /// </summary>
        [XmlElementAttribute("next-tag")]
        public string NextTag {
            get { return NextTagField; }
            // An empty or null value ends the loop. Any other value goes back unchanged as
            // PerfPresetGetIter.Tag.
            set { NextTagField = value; }
        }

        /// <summary>
        /// The number of preset-info objects returned in this response.
        /// </summary>
        [XmlElementAttribute("num-records")]
        public long? NumRecords {
            get { return NumRecordsField; }
            // Unlike the nullable counters in the iter results, this setter raises no specified
            // flag; it only stores the value.
            set { NumRecordsField = value; }
        }
    }
}
