using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Vscan {
    /// <summary>
    ///
    /// use for the Connection status of the administratively configured and active virus scanners
    /// </summary>
[XmlRoot("vscan-active-scanner-pool-get-iter")]
    public partial class VscanActiveScannerPoolGetIter : NaApi<VscanActiveScannerPoolGetIterResult> {
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// use for Specifies the attributes that should be returned in the response for each of the records. If a desired-attributes element is included in the request, then only those attributes specified inside it will be returned in the response for each record.

    /// </summary>
        [XmlElement("desired-attributes")]
        public VscanActiveScannerPoolInfo DesiredAttributes { get; set; }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    /// Contains the maximum number of records to return.

    /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords {
            // The getter leaves MaxRecordsSpecified unchanged, so inspecting the value never puts
            // max-records into the request.
            get {
                return this.MaxRecordsField;
            }
            // Any assignment counts, including null or 0, and each one raises the flag.
            set {
                this.MaxRecordsField = value;
                // Raising the flag is what makes XmlSerializer write max-records. The limit bounds
                // a single response. Further records are fetched by passing the result's NextTag
                // as Tag on a following call.
                this.MaxRecordsSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    /// Contains the query to use to filter the returned records.

    /// </summary>
        [XmlElement("query")]
        public VscanActiveScannerPoolInfo Query { get; set; }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    /// Contains tag which is returned on success.

    /// </summary>
        [XmlElement("tag")]
        public string Tag { get; set; }

    }

    /// <summary>
    /// Result for the <see cref="VscanActiveScannerPoolGetIter"/> API.
/// </summary>
/// <seealso cref="VscanActiveScannerPoolGetIter"/>
    [XmlRoot("results")]
    public class VscanActiveScannerPoolGetIterResult : ApiResult {
    /// <summary>
    /// Optional Element
    ///

    /// </summary>
        [XmlArray("attributes-list")]   [XmlArrayItem("vscan-active-scanner-pool-info")]
        public VscanActiveScannerPoolInfo[] AttributesList { get; set; }
    /// <summary>
    /// Optional Element
    /// Contains a value to use in the tag element of subsequent call.

    /// </summary>
        [XmlElement("next-tag")]
        public string NextTag { get; set; }
    /// <summary>
    /// Optional Element
    /// Contains total number of records.

    /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords { get; set; }

    }
}
