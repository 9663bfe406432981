namespace GaldaLor.Filer.Cluster.Perf
{
   using global::System.IO;
   using global::System.Xml;
   using global::System.Xml.Serialization;
   using global::System.Collections.Generic;
   using global::System.Diagnostics;
   using GaldaLor;

   /// <summary>
   /// <para>
   /// Returns details of a performance preset. Management applications use this API to retrieve
   /// the counter names and object details associated with a preset.
   /// </para>
   /// </summary>
   [XmlRoot("perf-preset-detail-get")]
   public partial class PerfPresetDetailGet: NaApi<PerfPresetDetailGetResult>
   {
       private string PresetField;
       /// <summary>
       /// <para>
       /// Name of the performance preset for which details are returned.
       /// </para>
       /// </summary>
       [XmlElement("preset")]
       public string Preset
       {
           // Names the preset whose counters and objects are returned.
           get { return this.PresetField; }
           set{ this.PresetField = value;}
       }
   }

   [XmlRoot("results")]
   public partial class PerfPresetDetailGetResult : ApiResult
   {
       private string CommentField;
       private long? ExpirationEndDateField;
       [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ExpirationEndDateSpecified;
       private int? ExpirationLengthField;
       [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ExpirationLengthSpecified;
       private long? GenerationIdField;
       private bool? IsArchiveEnabledField;
       private bool? IsReadOnlyField;
       private string PresetField;
       private PresetDetailInfo[] PresetDetailInfosField;
       private string PrivilegeField;
       private string UuidField;
       /// <summary>
       /// <para>
       /// The comment describing the performance preset.
       /// </para>
       /// </summary>
       [XmlElement("comment")]
       public string Comment
       {
           // Free text from the cluster, with no fixed format.
           get { return this.CommentField; }
           set{ this.CommentField = value;}
       }
       /// <summary>
       /// <para>
       /// Date the performance preset expires. The value of the parameter is the number of seconds
       /// that have elapsed between 1 January 1970 and the preset end date, in other words, a UNIX
       /// timestamp.
       /// </para>
       /// </summary>
       [XmlElement("expiration-end-date")]
       public long? ExpirationEndDate
       {
           // Seconds since the Unix epoch, not a DateTime. Convert it with
           // DateTimeOffset.FromUnixTimeSeconds.
           get { return this.ExpirationEndDateField; }
           set{ this.ExpirationEndDateField = value; ExpirationEndDateSpecified = true;}
       }
       /// <summary>
       /// <para>
       /// Time, in seconds, after which a preset expires.
       /// </para>
       /// </summary>
       [XmlElement("expiration-length")]
       public int? ExpirationLength
       {
           // A duration in seconds, not a point in time. For example, 3600 means the preset
           // expires one hour after its start.
           get { return this.ExpirationLengthField; }
           set{ this.ExpirationLengthField = value; ExpirationLengthSpecified = true;}
       }
       /// <summary>
       /// <para>
       /// Generation identifier of the performance preset.
       /// </para>
       /// </summary>
       [XmlElement("generation-id")]
       public long? GenerationId
       {
           // This setter raises no Specified flag, unlike ExpirationEndDate. Null means the
           // response did not include it.
           get { return this.GenerationIdField; }
           set{ this.GenerationIdField = value;}
       }
       /// <summary>
       /// <para>
       /// Flag, set to \"true\" if performance archive is enabled.
       /// </para>
       /// </summary>
       [XmlElement("is-archive-enabled")]
       public bool? IsArchiveEnabled
       {
           // True means the performance archive is enabled for this preset.
           get { return this.IsArchiveEnabledField; }
           set{ this.IsArchiveEnabledField = value;}
       }
       /// <summary>
       /// <para>
       /// Flag, set to \"true\" if object in a preset cannot be created, deleted or modified.
       /// </para>
       /// </summary>
       [XmlElement("is-read-only")]
       public bool? IsReadOnly
       {
           // When true, objects in the preset cannot be created, deleted or modified.
           get { return this.IsReadOnlyField; }
           set{ this.IsReadOnlyField = value;}
       }
       /// <summary>
       /// <para>
       /// Name of the performance preset.
       /// </para>
       /// </summary>
       [XmlElement("preset")]
       public string Preset
       {
           get { return this.PresetField; }
           set{ this.PresetField = value;}
       }
       /// <summary>
       /// <para>
       /// List of the objects in a performance preset.
       /// </para>
       /// </summary>
       [XmlArray("preset-detail-infos")]
       [XmlArrayItem("preset-detail-info")]
       public PresetDetailInfo[] PresetDetailInfos
       {
           // Each preset-detail-info item describes one object in the preset. The array stays null
           // if the wrapper element is absent.
           get { return this.PresetDetailInfosField; }
           set{ this.PresetDetailInfosField = value;}
       }
       /// <summary>
       /// <para>
       /// Privilege level required to access the preset.
       /// </para>
       /// </summary>
       [XmlElement("privilege")]
       public string Privilege
       {
           // The privilege level a caller needs in order to access the preset.
           get { return this.PrivilegeField; }
           set{ this.PrivilegeField = value;}
       }
       /// <summary>
       /// <para>
       /// Universal unique identifier associated with the preset.
       /// </para>
       /// </summary>
       [XmlElement("uuid")]
       public string Uuid
       {
           get { return this.UuidField; }
           set{ this.UuidField = value;}
       }
   }

   /// <summary>
   /// <para>
   /// Archive data-store information.
   /// </para>
   /// </summary>
   [XmlRoot("perf-archive-datastore-info")]
   public partial class PerfArchiveDatastoreInfo: NaSerializable
   {
       private string DatastoreField;
       private bool? IsEnabledField;
       [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEnabledSpecified;
       private string NodeField;
       private int OldestTimestampField;
       private string PathField;
       private PerfArchiveDatafileInfo[] PerfArchiveDatafileInfosField;
       private string ProcessField;
       private decimal SizeField;
       /// <summary>
       /// <para>
       /// Name of the data storage for node the performance archive collects.
       /// </para>
       /// </summary>
       [XmlElement("datastore")]
       public string Datastore
       {
           // The data store of the node the performance archive collects.
           get { return this.DatastoreField; }
           set{ this.DatastoreField = value;}
       }
       /// <summary>
       /// <para>
       /// Associated data store enabled flag.
       /// </para>
       /// </summary>
       [XmlElement("is-enabled")]
       public bool? IsEnabled
       {
           // The setter raises IsEnabledSpecified, so assigning false still sends the element.
           get { return this.IsEnabledField; }
           set{ this.IsEnabledField = value; IsEnabledSpecified = true;}
       }
       /// <summary>
       /// <para>
       /// Node name associated with the datastore.
       /// </para>
       /// </summary>
       [XmlElement("node")]
       public string Node
       {
           get { return this.NodeField; }
           set{ this.NodeField = value;}
       }
       /// <summary>
       /// <para>
       /// UNIX time.
       /// </para>
       /// </summary>
       [XmlElement("oldest-timestamp")]
       public int OldestTimestamp
       {
           // Non-nullable, so a missing element cannot be told apart from 0. It holds Unix
           // seconds.
           get { return this.OldestTimestampField; }
           set{ this.OldestTimestampField = value;}
       }
       /// <summary>
       /// <para>
       /// A fully qualified name of a datastore. 
       /// </para>
       /// </summary>
       [XmlElement("path")]
       public string Path
       {
           // The fully qualified name, as opposed to the short name in Datastore.
           get { return this.PathField; }
           set{ this.PathField = value;}
       }
       /// <summary>
       /// <para>
       /// Data file name, start and end times of collection, and percentage of the performance
       /// registered within the archive.
       /// </para>
       /// </summary>
       [XmlArrayItem("perf-archive-datafile-info")]
       [XmlArray("perf-archive-datafile-infos")]
       public PerfArchiveDatafileInfo[] PerfArchiveDatafileInfos
       {
           // One perf-archive-datafile-info per data file, giving its name, collection start and
           // end, and percentage registered.
           get { return this.PerfArchiveDatafileInfosField; }
           set{ this.PerfArchiveDatafileInfosField = value;}
       }
       /// <summary>
       /// <para>
       /// Process name that obtained performance registered within the archive.
       /// </para>
       /// </summary>
       [XmlElement("process")]
       public string Process
       {
           get { return this.ProcessField; }
           set{ this.ProcessField = value;}
       }
       /// <summary>
       /// <para>
       /// Size in Mb.
       /// </para>
       /// </summary>
       [XmlElement("size")]
       public decimal Size
       {
           // Size in Mb as reported. Being non-nullable, an absent value reads as 0.
           get { return this.SizeField; }
           set{ this.SizeField = value;}
       }
   }

   /// <summary>
   /// <para>
   /// Access a list of performance archive data stores for a node. The caller can obtain additional 
   /// attributes such as data files and a percentage of the performance registered along with the 
   /// number of adjacent performance objects for a preset. 
   /// </para>
   /// </summary>
   [XmlRoot("perf-archive-datastore-get-iter")]
   public partial class PerfArchiveDatastoreGetIter: NaApi<PerfArchiveDatastoreGetIterResult>
   {
       private string AgeFilterField;
       private PerfArchiveDatastoreInfo DesiredAttributesField;
       private bool? IsPartialShownField;
       [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPartialShownSpecified;
       private long? MaxRecordsField;
       [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
       private PerfArchiveDatastoreInfo QueryField;
       private string TagField;
       /// <summary>
       /// <para>
       /// Specifies the criteria that will be applied against associated data files of the archive.
       /// </para>
       /// </summary>
       [XmlElement("age-filter")]
       public string AgeFilter
       {
           // Applies to the data files of the archive, not to the data stores themselves.
           get { return this.AgeFilterField; }
           set{ this.AgeFilterField = value;}
       }
       /// <summary>
       /// <para>
       /// Specifies the attributes that should be returned as output of this API. Each attribute
       /// specified here, is returned in the output table.
       /// </para>
       /// </summary>
       [XmlElement("desired-attributes")]
       public PerfArchiveDatastoreInfo DesiredAttributes
       {
           // Only the PerfArchiveDatastoreInfo fields set here are returned for each data store.
           get { return this.DesiredAttributesField; }
           set{ this.DesiredAttributesField = value;}
       }
       /// <summary>
       /// <para>
       /// Specifies whether to display the performance archive if it is partially received.
       /// </para>
       /// </summary>
       [XmlElement("is-partial-shown")]
       public bool? IsPartialShown
       {
           // If true, archives that were only partly received are listed as well.
           get { return this.IsPartialShownField; }
           set{ this.IsPartialShownField = value; IsPartialShownSpecified = true;}
       }
       /// <summary>
       /// <para>
       /// Maximum number of records to retrieve per-API call. If this input is not specified in the
       /// request, the behavior is equivalent to providing an input of 20. Note that if there are no
       /// records to return, an empty success output element is returned.
       /// </para>
       /// </summary>
       [XmlElement("max-records")]
       public long? MaxRecords
       {
           // Defaults to 20 when unset. For example, 45 data stores take three calls: 20, 20 and
           // 5.
           get { return this.MaxRecordsField; }
           set{ this.MaxRecordsField = value; MaxRecordsSpecified = true;}
       }
       /// <summary>
       /// <para>
       /// Specifies the query that should be applied to the operation.
       /// </para>
       /// </summary>
       [XmlElement("query")]
       public PerfArchiveDatastoreInfo Query
       {
           // Null lists data stores across all nodes. A PerfArchiveDatastoreInfo set here filters
           // them.
           get { return this.QueryField; }
           set{ this.QueryField = value;}
       }
       /// <summary>
       /// <para>
       /// Specify the tag from the last call. It is usually not specified for the first call.
       /// For subsequent calls, copy values from the "next-tag" obtained from the previous
       /// call.
       /// </para>
       /// </summary>
       [XmlElement("tag")]
       public string Tag
       {
           // Leave this null on the first call. Afterwards, pass the previous NextTag.
           get { return this.TagField; }
           set{ this.TagField = value;}
       }
   }

   [XmlRoot("results")]
   public partial class PerfArchiveDatastoreGetIterResult : ApiResult
   {
       private PerfArchiveDatastoreInfo[] AttributesListField;
       private string NextTagField;
       private long? NumRecordsField;
       /// <summary>
       /// <para>
       /// List of data store details for a node. The caller can obtain additional attributes such
       /// as data files and a percentage of the performance registered.
       /// </para>
       /// </summary>
       [XmlArrayItem("perf-archive-datastore-info")]
       [XmlArray("attributes-list")]
       public PerfArchiveDatastoreInfo[] AttributesList
       {
           // Having no matching data stores is not an error, so the list may be null or empty.
           get { return this.AttributesListField; }
           set{ this.AttributesListField = value;}
       }
       /// <summary>
       /// <para>
       /// The tag element indicates where in the list the system displayed results.
       /// </para>
       /// </summary>
       [XmlElement("next-tag")]
       public string NextTag
       {
           // A value means more data stores remain. Send it back in Tag.
           get { return this.NextTagField; }
           set{ this.NextTagField = value;}
       }
       /// <summary>
       /// <para>
       /// Number of perf-archive-datastore-get-iter records found.
       /// </para>
       /// </summary>
       [XmlElement("num-records")]
       public long? NumRecords
       {
           // This setter raises no Specified flag. Null means the response carried no count.
           get { return this.NumRecordsField; }
           set{ this.NumRecordsField = value;}
       }
   }
}
