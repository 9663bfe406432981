using System.Xml.Serialization;
using System.Collections.Generic;

namespace GaldaLor.Filer.Vserver.Lun
{
    using System = global::System;
    using GaldaLor;
    using GaldaLor.Filer;
    using GaldaLor.Filer.Vserver;
        
    /// <summary>
    /// <p>Given a supplied query, returns a snapshot of LUN move operations in the
    /// cluster.</p>
    /// </summary>
    /// <remarks>
    /// <ul>
    /// <li>desired-attributes: Specify the attributes that should be part of each element
    /// returned in attributes-list.</li>
    /// <li>max-records: The maximum number of records to return in this call. Default: 20</li>
    /// <li>query: If this optional element is not provided then no query restrictions
    /// would be used. It can be constructed using the field names from lun-move-info.</li>
    /// <li>tag: Tag from the previous lun-move-get-iter API. The API will fetch
    /// records next to the given tag. Only the records at the end of the output would
    /// have a non-empty &lt;next-tag&gt; tag. This tag should be used in the next
    /// call of the API.</li>
    /// </ul>
    /// </remarks>
[System.Xml.Serialization.XmlRootAttribute("lun-move-get-iter")]
public partial class LunMoveGetIter : global::GaldaLor.NaApi<GaldaLor.Filer.Vserver.Lun.LunMoveGetIterResult> {
    private GaldaLor.Filer.Vserver.Lun.LunMoveInfo DesiredAttributesField;
    private long? MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private GaldaLor.Filer.Vserver.Lun.LunMoveInfo QueryField;
    private string TagField;
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
    public GaldaLor.Filer.Vserver.Lun.LunMoveInfo DesiredAttributes {
        // DesiredAttributes and Query both use LunMoveInfo. The same shape serves as a field
        // selector, as a filter template and, in the result, as each returned record.
        get { return this.DesiredAttributesField; }
        set { this.DesiredAttributesField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("max-records")]
    public long? MaxRecords {
        // Assigning this property, even to null, also sets MaxRecordsSpecified, and nothing here
        // clears it. When left unset, the server default of 20 records per call applies.
        get { return this.MaxRecordsField; }
        set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("query")]
    public GaldaLor.Filer.Vserver.Lun.LunMoveInfo Query {
        get { return this.QueryField; }
        set { this.QueryField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("tag")]
    public string Tag {
        // Leave empty on the first call. After that, pass the NextTag from the previous result.
        get { return this.TagField; }
        set { this.TagField = value; }
    }
}

    /// <summary>
    /// <p>Returns LUN move attributes based on the provided query.</p>
    /// </summary>
    /// <remarks>
    /// <ul>
    /// <li>attributes-list: List of LUN move attributes that match the input query.</li>
    /// <li>next-tag: Tag denoting from where another iteration should resume. Only the records
    /// at the end of the output would have a non-empty &lt;next-tag&gt;.</li>
    /// <li>num-records: Indicates the number of records returned.</li>
    /// </ul>
    /// </remarks>
[System.Xml.Serialization.XmlRootAttribute("results")]
public partial class LunMoveGetIterResult : GaldaLor.ApiResult {
    private GaldaLor.Filer.Vserver.Lun.LunMoveInfo[] AttributesListField;
    private string NextTagField;
    private long? NumRecordsField;
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
    [System.Xml.Serialization.XmlArrayItemAttribute("lun-move-info", IsNullable=false)]
    public GaldaLor.Filer.Vserver.Lun.LunMoveInfo[] AttributesList {
        // Every result class here uses the root name "results". The type to read is decided by the
        // NaApi<T> argument of the request, not by the XML.
        get { return this.AttributesListField; }
        set { this.AttributesListField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("next-tag")]
    public string NextTag {
        // Paging ends when this comes back empty. A non-empty value is the Tag for the next call.
        get { return this.NextTagField; }
        set { this.NextTagField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("num-records")]
    public long? NumRecords {
        // Counts the records in this page only, not all matches of the query.
        get { return this.NumRecordsField; }
        set { this.NumRecordsField = value; }
    }
}

    /// <summary>
    /// <p>Required for operation without ONTAPI_XML_* descriptors</p>
    /// </summary>
[System.Xml.Serialization.XmlRootAttribute("lun-map-info")]
public partial class LunMapInfo : global::GaldaLor.NaSerializable
{
    private string InitiatorGroupField;
    private string InitiatorGroupUuidField;
    private int? LunIdField;
    private string LunUuidField;
    private string NodeField;
    private string PathField;
    private string[] ReportingNodesField;
    private string VserverField;
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("initiator-group")]
    public string InitiatorGroup
    {
        // One mapping of a LUN to an initiator group. The group is identified by both
        // InitiatorGroup and InitiatorGroupUuid, and the LUN by both Path and LunUuid.
        get { return this.InitiatorGroupField; }
        set { this.InitiatorGroupField = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("initiator-group-uuid")]
    public string InitiatorGroupUuid
    {
        get { return this.InitiatorGroupUuidField; }
        set { this.InitiatorGroupUuidField = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("lun-id")]
    public int? LunId
    {
        // Nullable, so an unreported id stays null rather than reading as 0, which is itself a
        // valid LUN id.
        get { return this.LunIdField; }
        set { this.LunIdField = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("lun-uuid")]
    public string LunUuid
    {
        get { return this.LunUuidField; }
        set { this.LunUuidField = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("node")]
    public string Node
    {
        get { return this.NodeField; }
        set { this.NodeField = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("path")]
    public string Path
    {
        get { return this.PathField; }
        set { this.PathField = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlArrayAttribute("reporting-nodes")]
    [System.Xml.Serialization.XmlArrayItemAttribute("node-name", IsNullable=false)]
    public string[] ReportingNodes
    {
        // Written as a reporting-nodes wrapper holding one node-name element per entry. Because of
        // IsNullable=false, no xsi:nil item is written for a null entry.
        get { return this.ReportingNodesField; }
        set { this.ReportingNodesField = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("vserver")]
    public string Vserver
    {
        get { return this.VserverField; }
        set { this.VserverField = value; }
    }
}
}
namespace GaldaLor.Filer.Vserver.Lun
{
    using System = global::System;
    using GaldaLor;
    using GaldaLor.Filer;
    using GaldaLor.Filer.Vserver;
        
    /// <summary>
    /// <p>Start a lun copy operation between source and destination LUN paths given as
    /// input.</p>
    /// </summary>
    /// <remarks>
    /// <ul>
    /// <li>max-throughput: This parameter specifies the maximum data throughput at which
    /// data can be copied to the destination LUN, expressed in bytes. The minimum value
    /// is 4K(4096), and the maximum value is the size of the destination LUN. The
    /// specified value can be expressed in multiples of K, M, G, T or P (which are
    /// multiples of powers of 1024). For example, specifying values of 10M (10 mega
    /// bytes), or 12G (12 giga bytes), or a value such as 812345678, which is not a
    /// multiple of 1024, are valid ways of specifying this parameter.</li>
    /// <li>paths: Source and destination paths of copy operation, has a maximum value
    /// of 12</li>
    /// <li>promote-early: This parameter specifies whether to enable or disable
    /// bunch promotion. Enable promotion is asynchronous in nature and lba range will
    /// be moved to source initially before background promotion starts. Disable promote
    /// is synchronous in nature and the source lba range will move to destination LUN.
    /// False by default.
    ///  Available since ONTAP 9.3.0.</li>
    /// <li>reference-path: This parameter specifies the file path of the lun that
    /// should be used as reference for copy offload. This lun should be a base lun,
    /// i.e. snapshot or clone. This need not be passed if the source lun itself is a
    /// snapshot or a clone.</li>
    /// <li>source-vserver: Source Vserver name to uniquely identify the managed lundev
    /// object. This is required only if the CLI is used in cluster scope. Not required
    /// for rsh or ontapi.</li>
    /// </ul>
    /// </remarks>
[System.Xml.Serialization.XmlRootAttribute("lun-copy-start")]
public partial class LunCopyStart : global::GaldaLor.NaApi<GaldaLor.Filer.Vserver.Lun.LunCopyStartResult> {
    private decimal? MaxThroughputField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxThroughputSpecified;
    private GaldaLor.Filer.Vserver.Lun.LunPathPair[] PathsField;
    private bool? PromoteEarlyField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PromoteEarlySpecified;
    private string ReferencePathField;
    private string SourceVserverField;
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("max-throughput")]
    public decimal? MaxThroughput {
        // In bytes, at least 4096. The K to P suffixes are powers of 1024, so 10M is 10 × 1024 ×
        // 1024 = 10485760. As a decimal, this member carries the plain byte count, never a
        // suffixed string. Setting it also marks MaxThroughputSpecified.
        get { return this.MaxThroughputField; }
        set { this.MaxThroughputField = value; this.MaxThroughputSpecified = true; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayAttribute("paths")]
    [System.Xml.Serialization.XmlArrayItemAttribute("lun-path-pair", IsNullable=false)]
    public GaldaLor.Filer.Vserver.Lun.LunPathPair[] Paths {
        // At most 12 source and destination pairs. Each pair is written as a lun-path-pair element
        // inside paths.
        get { return this.PathsField; }
        set { this.PathsField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("promote-early")]
    public bool? PromoteEarly {
        // The server treats this as false when it is not sent. Assigning it, even to null, marks
        // PromoteEarlySpecified.
        get { return this.PromoteEarlyField; }
        set { this.PromoteEarlyField = value; this.PromoteEarlySpecified = true; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("reference-path")]
    public string ReferencePath {
        get { return this.ReferencePathField; }
        set { this.ReferencePathField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("source-vserver")]
    public string SourceVserver {
        get { return this.SourceVserverField; }
        set { this.SourceVserverField = value; }
    }
}

    /// <summary>
    /// <p>Contains the results of the operation.</p>
    /// </summary>
[System.Xml.Serialization.XmlRootAttribute("results")]
public partial class LunCopyStartResult : GaldaLor.ApiResult {
    private string JobUuidField;
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("job-uuid")]
    public string JobUuid {
        // Keep this value: LunCopyCancel takes it as its JobUuid to stop the copy.
        get { return this.JobUuidField; }
        set { this.JobUuidField = value; }
    }
}
}
namespace GaldaLor.Filer.Vserver.Lun
{
    using System = global::System;
    using GaldaLor;
    using GaldaLor.Filer;
    using GaldaLor.Filer.Vserver;
        
    /// <summary>
    /// <p>Cancels a LUN copy operation.</p>
    /// </summary>
    /// <remarks>
    /// <ul>
    /// <li>job-uuid: A system-assigned unique identifier for the job associated with this
    /// operation.</li>
    /// <li>lun-index: The index of a LUN to be cancelled from given item list job.
    /// Zero-based index value. Available in ONTAP 9.3 and later.</li>
    /// </ul>
    /// </remarks>
[System.Xml.Serialization.XmlRootAttribute("lun-copy-cancel")]
public partial class LunCopyCancel : global::GaldaLor.NaApi<GaldaLor.Filer.Vserver.Lun.LunCopyCancelResult> {
    private string JobUuidField;
    private long? LunIndexField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LunIndexSpecified;
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("job-uuid")]
    public string JobUuid {
        // Identifies the copy job, as returned in LunCopyStartResult.JobUuid.
        get { return this.JobUuidField; }
        set { this.JobUuidField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("lun-index")]
    public long? LunIndex {
        // Zero-based: with three LUNs in the job, the valid indexes are 0, 1 and 2. Setting it
        // also marks LunIndexSpecified.
        get { return this.LunIndexField; }
        set { this.LunIndexField = value; this.LunIndexSpecified = true; }
    }
}

    /// <summary>
    /// <p>Contains the results of the operation.</p>
    /// </summary>
[System.Xml.Serialization.XmlRootAttribute("results")]
public partial class LunCopyCancelResult : GaldaLor.ApiResult {
}
}
