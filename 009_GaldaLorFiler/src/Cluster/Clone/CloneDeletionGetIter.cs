using System;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Clone {
  [XmlRoot("clone-deletion-get-iter")]
  public partial class CloneDeletionGetIter : NaApi<CloneDeletionGetIterResult> {
    private CloneDeletionInfo DesiredAttributesField;
    private Nullable<long> MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private CloneDeletionInfo QueryField;
    private string TagField;
    /// <summary>
    /// Clone deletion information desired from the list
    /// operation.
    /// </summary>
    [XmlElement("desired-attributes")]
    public CloneDeletionInfo DesiredAttributes {
      // DesiredAttributes chooses which fields each returned record fills in, while Query chooses
      // which records match. Both use CloneDeletionInfo but do different jobs, so don't swap them.
      get {
        return this.DesiredAttributesField;
      }
      set {
        this.DesiredAttributesField = value;
      }
    }
    /// <summary>
    /// This element specifies the maximum number of records
    /// that are to be returned inline as part of the result of
    /// clone-deletion-get-iter API. If more clone deletion information
    /// records are present, then a tag (an opaque value) will
    /// be returned as part of the result. The client can then
    /// use the tag to issue clone-deletion-get-iter API to
    /// retrieve the next set of clone deletion information
    /// records.
    /// </summary>
    [XmlElement("max-records")]
    public Nullable<long> MaxRecords {
      get {
        return this.MaxRecordsField;
      }
      set {
        this.MaxRecordsField = value;
        // Assigning also sets the Specified flag, which is what makes XmlSerializer write
        // max-records. An unassigned MaxRecords leaves the element out and the page size to the
        // server.
        this.MaxRecordsSpecified = true;
      }
    }
    /// <summary>
    /// Clone deletion information that needs to match for retrieving the
    /// list.
    /// </summary>
    [XmlElement("query")]
    public CloneDeletionInfo Query {
      get {
        return this.QueryField;
      }
      set {
        this.QueryField = value;
      }
    }
    /// <summary>
    /// This opaque value specifies till what point the client
    /// has retrieved the clone deletion information records using this
    /// API. Set the opaque value to be empty in the first
    /// invocation of the API. If there are more clone deletion
    /// information records to be returned, the API
    /// will return a non empty opaque value as part
    /// of the result.
    /// </summary>
    [XmlElement("tag")]
    public string Tag {
      get {
        return this.TagField;
      }
      set {
        // Leave Tag unassigned on the first call. On each later call, pass the previous result's
        // NextTag unchanged, because the value is opaque.
        this.TagField = value;
      }
    }
  }
  [XmlRoot("results")]
  public partial class CloneDeletionGetIterResult : ApiResult {
    private CloneDeletionInfo[] AttributesListField;
    private string NextTagField;
    private Nullable<long> NumRecordsField;
    /// <summary>
    /// Attributes of the clone deletion job
    /// </summary>
    [XmlArrayItem("clone-deletion-info", IsNullable=false)]
    [XmlArray("attributes-list")]
    public CloneDeletionInfo[] AttributesList {
      get {
        // Null when the response has no attributes-list element. Guard for this before iterating.
        return this.AttributesListField;
      }
      set {
        this.AttributesListField = value;
      }
    }
    /// <summary>
    /// This opaque value represents the tag which specifies
    /// till what point the client has retrieved the
    /// clone deletion information records using this API.
    /// If this element is not present then the client
    /// has retrieved all the /clone/deletion information records
    /// using the API.
    /// If this element is present then it needs to be passed
    /// in as an input in the next invocation of clone-deletion-get-iter
    /// API to retrieve the next set of /clone deletion information
    /// records. The values of this element should be considered
    /// private to the implementation of the API and should
    /// not be relied upon to contain any particular data.
    /// </summary>
    [XmlElement("next-tag")]
    public string NextTag {
      get {
        // Keep calling while NextTag comes back. For example, 250 matching records with MaxRecords
        // 100 arrive in pages of 100, 100 and 50.
        return this.NextTagField;
      }
      set {
        this.NextTagField = value;
      }
    }
    /// <summary>
    /// The number of clone deletion information records
    /// that were returned as part of the output.
    /// When this element has a value 0, it indicates
    /// that all clone deletion information requested have been
    /// retrieved by the API.
    /// </summary>
    [XmlElement("num-records")]
    public Nullable<long> NumRecords {
      get {
        return this.NumRecordsField;
      }
      set {
        // This counts only the current page, not the whole result set. A value of 0 means there is
        // nothing more to fetch.
        this.NumRecordsField = value;
      }
    }
  }
}
