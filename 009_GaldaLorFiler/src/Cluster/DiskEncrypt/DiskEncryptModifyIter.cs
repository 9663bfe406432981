/*
 * Builds the disk-encrypt-modify-iter request that XmlSerializer writes as XML, and
 * NaApi<DiskEncryptModifyIterResult> ties it to its result type. The request carries a
 * DiskEncryptInfo query element, two key id strings, paging fields and failure-handling options.
 * Each nullable value option is paired with a public XmlIgnore flag whose name ends in Specified,
 * and XmlSerializer checks that flag to decide whether to write the element. Each setter raises
 * its flag, so an option is sent only after it has been assigned. String and object options have
 * no flag and are left out while null.
 */
using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Cluster.DiskEncrypt;

namespace GaldaLor.Filer.Cluster.DiskEncrypt {
[XmlRootAttribute("disk-encrypt-modify-iter")]
public partial class DiskEncryptModifyIter : NaApi <DiskEncryptModifyIterResult>
{
    private bool? ContinueOnFailureField;
    /// <summary>
    /// Set to true by the ContinueOnFailure setter, and assigning null still leaves it true, so
    /// clear this flag directly to drop continue-on-failure again.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
    private string DataKeyIdField;
    private string FipsKeyIdField;
    /// <summary>
    /// Typed long?, so any 64-bit count fits, and max-failure-count stays unsent until its setter
    /// runs.
    /// </summary>
    private long? MaxFailureCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
    private long? MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    /// <summary>
    /// Written as a nested query element holding the DiskEncryptInfo's own child elements, or left
    /// out when null.
    /// </summary>
    private DiskEncryptInfo QueryField;
    private bool? ReturnFailureListField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
    private bool? ReturnSuccessListField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
    private string TagField;
    [XmlElement("continue-on-failure")]
    public bool? ContinueOnFailure {
      get { return ContinueOnFailureField; }
      set { ContinueOnFailureField = value;
        ContinueOnFailureSpecified = true; }
    }
    
    [XmlElement("data-key-id")]
    public string DataKeyId {
      get { return DataKeyIdField; }
      set { DataKeyIdField = value; }
    }
    
    [XmlElement("fips-key-id")]
    public string FipsKeyId {
      get { return FipsKeyIdField; }
      set { FipsKeyIdField = value; }
    }
    
    [XmlElement("max-failure-count")]
    public long? MaxFailureCount {
      get { return MaxFailureCountField; }
      set { MaxFailureCountField = value;
        MaxFailureCountSpecified = true; }
    }
    
    [XmlElement("max-records")]
    public long? MaxRecords {
      get { return MaxRecordsField; }
      set { MaxRecordsField = value;
        MaxRecordsSpecified = true; }
    }
    
    [XmlElement("query")]
    public DiskEncryptInfo Query {
      get { return QueryField; }
      set { QueryField = value; }
    }
    
    [XmlElement("return-failure-list")]
    public bool? ReturnFailureList {
      get { return ReturnFailureListField; }
      set { ReturnFailureListField = value;
        ReturnFailureListSpecified = true; }
    }
    
    [XmlElement("return-success-list")]
    public bool? ReturnSuccessList {
      get { return ReturnSuccessListField; }
      set { ReturnSuccessListField = value;
        ReturnSuccessListSpecified = true; }
    }
    
    [XmlElement("tag")]
    public string Tag {
      get { return TagField; }
      set { TagField = value; }
    }
}
}
