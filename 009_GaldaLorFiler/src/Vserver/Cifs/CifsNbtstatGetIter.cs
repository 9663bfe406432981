using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Cifs {
    /// <summary>
    ///
    /// use for get a list of cifs nbt names server has been able to appear to register via any method of registration.
    /// </summary>
[XmlRoot("cifs-nbtstat-get-iter")]
    public partial class CifsNbtstatGetIter : NaApi<CifsNbtstatGetIterResult> {
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// use for Specifies the attributes that should be returned in the response for each of the records. If a desired-attributes element is included in the request, then only those attributes specified inside it will be returned in the response for each record.

    /// </summary>
        [XmlElement("desired-attributes")]
        public CifsNbtstat DesiredAttributes { get; set; }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    /// Contains the maximum number of records to return.

    /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords {
            // Reading MaxRecords does not raise MaxRecordsSpecified, so only an assignment adds
            // max-records to the request.
            get {
                return this.MaxRecordsField;
            }
            // Null is also an assignment and raises the flag.
            set {
                this.MaxRecordsField = value;
                // XmlSerializer sends max-records only while this flag is true. The cap applies
                // per call. To walk all records, copy NextTag from each result into Tag of the
                // next request for as long as NextTag is returned.
                this.MaxRecordsSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    /// Contains the query to use to filter the returned records.

    /// </summary>
        [XmlElement("query")]
        public CifsNbtstat Query { get; set; }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    /// Contains tag which is returned on success.

    /// </summary>
        [XmlElement("tag")]
        public string Tag { get; set; }

    }

    /// <summary>
    /// Result for the <see cref="CifsNbtstatGetIter"/> API.
/// </summary>
/// <seealso cref="CifsNbtstatGetIter"/>
    [XmlRoot("results")]
    public class CifsNbtstatGetIterResult : ApiResult {
    /// <summary>
    /// Optional Element
    ///

    /// </summary>
        [XmlArray("attributes-list")]   [XmlArrayItem("cifs-nbtstat")]
        public CifsNbtstat[] AttributesList { get; set; }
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
