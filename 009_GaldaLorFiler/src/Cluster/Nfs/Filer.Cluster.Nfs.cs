namespace GaldaLor.Filer.Cluster.Nfs
{
   using global::System.Xml;
   using global::System.Xml.Serialization;
   using GaldaLor;

   /// <summary>
   /// <para>
   /// Returns a list of NFS Vserver.
   /// </para>
   /// </summary>
   [XmlRoot("nfs-service-get-iter")]
   public partial class NfsServiceGetIter: NaApi<NfsServiceGetIterResult>
   {
       private NfsInfo DesiredAttributesField;
       private long? MaxRecordsField;
       [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
       private NfsInfo QueryField;
       private string TagField;
       /// <summary>
       /// <para>
       /// Specifies the attributes that should be returned as output of this API. Each attribute
       /// specified here, is returned in the output table.
       /// </para>
       /// </summary>
       [XmlElement("desired-attributes")]
       public NfsInfo DesiredAttributes
       {
           // Only the NfsInfo fields set here are returned for each Vserver.
           get { return this.DesiredAttributesField; }
           set{ this.DesiredAttributesField = value;}
       }
       /// <summary>
       /// <para>
       /// Maximum number of records to retrieve per-API call. If this input is not specified
       /// in the request, the behavior is equivalent to providing an input of 20. Note that
       /// if there are no records to return, an empty success output element is returned.
       /// </para>
       /// </summary>
       [XmlElement("max-records")]
       public long? MaxRecords
       {
           // Defaults to 20 when unset. For example, 45 NFS Vservers take three calls: 20, 20 and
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
       public NfsInfo Query
       {
           // Null lists every NFS Vserver. An NfsInfo set here filters them.
           get { return this.QueryField; }
           set{ this.QueryField = value;}
       }
       /// <summary>
       /// <para>
       /// Specify the tag from the last call. It is usually not specified for the first
       /// call. For subsequent calls, copy values from the "next-tag" obtained from the
       /// previous call.
       /// </para>
       /// </summary>
       [XmlElement("tag")]
       public string Tag
       {
           // Leave this null on the first call. On later calls, pass the previous result's
           // NextTag.
           get { return this.TagField; }
           set{ this.TagField = value;}
       }
   }

   [XmlRoot("results")]
   public partial class NfsServiceGetIterResult : ApiResult
   {
       private NfsInfo[] AttributesListField;
       private string NextTagField;
       private long? NumRecordsField;
       /// <summary>
       /// <para>
       /// Information about a servers NFS data consists of general NFS related configuration
       /// information and a list of NFS options such as NFSv3 status.
       /// </para>
       /// </summary>
       [XmlArrayItem("nfs-info")]
       [XmlArray("attributes-list")]
       public NfsInfo[] AttributesList
       {
           // One nfs-info item per Vserver, covering its NFS configuration and options such as
           // NFSv3 status. It may be null when nothing matches.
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
           // A value means more Vservers remain. Copy it into Tag to continue.
           get { return this.NextTagField; }
           set{ this.NextTagField = value;}
       }
       /// <summary>
       /// <para>
       /// Number of nfs-service-get-iter records found.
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
