using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Autosupport {
  [XmlRoot("autosupport-config-get-iter")]
  public partial class AutosupportConfigGetIter : NaApi<AutosupportConfigGetIterResult> {
    private AutosupportConfigInfo DesiredAttributesField;
    private Nullable<long> MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private AutosupportConfigInfo QueryField;
    private string TagField;
    /// <summary>
    /// The autoSupport Configuration state information desired from the list
    /// operation.
    /// </summary>
    [XmlElement("desired-attributes")]
    public AutosupportConfigInfo DesiredAttributes {
      get {
        // DesiredAttributes selects the fields returned, while Query selects the records. Both
        // share AutosupportConfigInfo, so keep their roles apart.
        return this.DesiredAttributesField;
      }
      set {
        this.DesiredAttributesField = value;
      }
    }
    /// <summary>
    /// This element specifies the maximum number of records
    /// that are to be returned inline as part of the result of
    /// autosupport-config-get-iter API. If more autoSupport Configuration
    /// information records are present, then a tag (an opaque value) will
    /// be returned as part of the result. The client can then
    /// use the tag to issue autosupport-config-get-iter API to
    /// retrieve the next set of autoSupport Configuration information
    /// records.
    /// </summary>
    [XmlElement("max-records")]
    public Nullable<long> MaxRecords {
      get {
        return this.MaxRecordsField;
      }
      set {
        this.MaxRecordsField = value;
        // The Specified flag set here is what makes max-records appear in the request. Leaving
        // MaxRecords unassigned lets the server choose the page size.
        this.MaxRecordsSpecified = true;
      }
    }
    /// <summary>
    /// The autoSupport Configuration state information that needs to match for retrieving the
    /// list.
    /// </summary>
    [XmlElement("query")]
    public AutosupportConfigInfo Query {
      get {
        return this.QueryField;
      }
      set {
        this.QueryField = value;
      }
    }
    /// <summary>
    /// This opaque value specifies till what point the client
    /// has retrieved the autoSupport Configuration information records using this
    /// API. Set the opaque value to be empty in the first
    /// invocation of the API. If there are more autoSupport Configuration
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
        // Leave Tag unset on the first call. After that, pass the previous NextTag exactly as
        // received and never build or edit the value.
        this.TagField = value;
      }
    }
  }
  [XmlRoot("results")]
  public partial class AutosupportConfigGetIterResult : ApiResult {
    private AutosupportConfigInfo[] AttributesListField;
    private string NextTagField;
    private Nullable<long> NumRecordsField;
    /// <summary>
    /// List of autoSupport Configuration information elements which matched the
    /// query.
    /// </summary>
    [XmlArrayItem("autosupport-config-info", IsNullable=false)]
    [XmlArray("attributes-list")]
    public AutosupportConfigInfo[] AttributesList {
      get {
        // Null when no attributes-list element came back, for example when nothing matched. Check
        // for it before looping.
        return this.AttributesListField;
      }
      set {
        this.AttributesListField = value;
      }
    }
    /// <summary>
    /// This opaque value represents the tag which specifies
    /// till what point the client has retrieved the
    /// autoSupport Configuration information records using this API.
    /// If this element is not present then the client
    /// has retrieved all the /autoSupport Configuration information records
    /// using the API.
    /// If this element is present then it needs to be passed
    /// in as an input in the next invocation of autosupport-config-get-iter
    /// API to retrieve the next set of /autoSupport Configuration information
    /// records. The values of this element should be considered
    /// private to the implementation of the API and should
    /// not be relied upon to contain any particular data.
    /// </summary>
    [XmlElement("next-tag")]
    public string NextTag {
      get {
        // Page until NextTag is absent or NumRecords is 0. For example, 12 records with MaxRecords
        // 5 arrive in pages of 5, 5 and 2.
        return this.NextTagField;
      }
      set {
        this.NextTagField = value;
      }
    }
    /// <summary>
    /// The number of autoSupport Configuration information records
    /// that were returned as part of the output.
    /// When this element has a value 0, it indicates
    /// that all autoSupport Configuration information requested have been
    /// retrieved by the API.
    /// </summary>
    [XmlElement("num-records")]
    public Nullable<long> NumRecords {
      get {
        // This counts only the records in this response. A value of 0 means everything has been
        // retrieved.
        return this.NumRecordsField;
      }
      set {
        this.NumRecordsField = value;
      }
    }
  }
}
