namespace GaldaLor.Filer.Cluster.SecuritySsl
{
   using global::System.Xml;
   using global::System.Xml.Serialization;
   using GaldaLor;

   /// <summary>
   /// <para>
   /// Returns a list of the security ssl attributes.
   /// </para>
   /// </summary>
   [XmlRoot("security-ssl-get-iter")]
   public partial class SecuritySslGetIter: NaApi<SecuritySslGetIterResult>
   {
       private VserverSslInfo DesiredAttributesField;
       private long? MaxRecordsField;
       [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
       private VserverSslInfo QueryField;
       private string TagField;
       /// <summary>
       /// <para>
       /// Specifies the attributes that should be returned as output of this API. Each attribute
       /// specified here, is returned in the output table.
       /// </para>
       /// </summary>
       [XmlElement("desired-attributes")]
       public VserverSslInfo DesiredAttributes
       {
           // Only the VserverSslInfo fields set here are returned for each record.
           get { return this.DesiredAttributesField; }
           set{ this.DesiredAttributesField = value;}
       }
       /// <summary>
       /// <para>
       /// Maximum number of records to retrieve per-API call. If this input is not specified in the
       /// request, the behavior is equivalent to providing an input of 20. Note that if there are no
       /// records to return, an empty sucess output element is returned.
       /// </para>
       /// </summary>
       [XmlElement("max-records")]
       public long? MaxRecords
       {
           // Defaults to 20 when unset. For example, 45 matching records need three calls,
           // returning 20, 20 and 5.
           get { return this.MaxRecordsField; }
           set{ this.MaxRecordsField = value; MaxRecordsSpecified = true;}
       }
       /// <summary>
       /// <para>
       /// Specifies the query that should be applied to the operation.
       /// </para>
       /// </summary>
       [XmlElement("query")]
       public VserverSslInfo Query
       {
           get { return this.QueryField; }
           // Null matches all Vservers. Any VserverSslInfo field set here narrows the match.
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
           // Leave this null on the first call. On later calls, pass the previous NextTag.
           get { return this.TagField; }
           set{ this.TagField = value;}
       }
   }

   [XmlRoot("results")]
   public partial class SecuritySslGetIterResult : ApiResult
   {
       private VserverSslInfo[] AttributesListField;
       private string NextTagField;
       private long? NumRecordsField;
       /// <summary>
       /// <para>
       /// Information regarding the ssl attributes of the Vserver.
       /// </para>
       /// </summary>
       [XmlArrayItem("vserver-ssl-info")]
       [XmlArray("attributes-list")]
       public VserverSslInfo[] AttributesList
       {
           // With no matches, an empty success result is returned, so this may be null or empty
           // rather than an error.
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
           // While this has a value, more records remain. Copy it into Tag to fetch them.
           get { return this.NextTagField; }
           set{ this.NextTagField = value;}
       }
       /// <summary>
       /// <para>
       /// Number of ssl-get-iter records found.
       /// </para>
       /// </summary>
       [XmlElement("num-records")]
       public long? NumRecords
       {
           // This setter raises no Specified flag. Null means the response had no count.
           get { return this.NumRecordsField; }
           set{ this.NumRecordsField = value;}
       }
   }
}
