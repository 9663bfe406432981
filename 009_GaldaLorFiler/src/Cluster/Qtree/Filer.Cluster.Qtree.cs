namespace GaldaLor.Filer.Cluster.Qtree
{
   using System;
   using global::System.Xml;
   using global::System.Xml.Serialization;
   using GaldaLor;

   /// <summary>
   /// <para>
   /// Retrieves information about all qtrees associated with volumes on a Vserver.
   /// </para>
   /// </summary>
   [XmlRoot("qtree-list-iter")]
   public partial class QtreeListIter: NaApi<QtreeListIterResult>
   {
       private QtreeInfo DesiredAttributesField;
       private long? MaxRecordsField;
       [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
       private QtreeInfo QueryField;
       private string TagField;
       /// <summary>
       /// <para>
       /// Specifies the attributes that should be returned as output of this API. Each attribute
       /// specified here, is returned in the output table.
       /// </para>
       /// </summary>
       [XmlElement("desired-attributes")]
       public QtreeInfo DesiredAttributes
       {
           // Only the QtreeInfo fields set here are returned for each qtree.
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
           // Defaults to 20 when unset. For example, 45 qtrees take three calls: 20, 20 and 5.
           get { return this.MaxRecordsField; }
           set{ this.MaxRecordsField = value; MaxRecordsSpecified = true;}
       }
       /// <summary>
       /// <para>
       /// Specifies the query that should be applied to the operation.
       /// </para>
       /// </summary>
       [XmlElement("query")]
       public QtreeInfo Query
       {
           // Null returns the qtrees of all volumes on the Vserver. A QtreeInfo set here filters
           // them.
           get { return this.QueryField; }
           set{ this.QueryField = value;}
       }
       /// <summary>
       /// <para>
       /// Specify the tag from the last call. It is usually not specified for the first
       /// call. For subsequent calls, copy values from the “next-tag” obtained from the
       /// previous call.
       /// </para>
       /// </summary>
       [XmlElement("tag")]
       public string Tag
       {
           // Leave this null on the first call. Afterwards, pass the NextTag from the previous
           // result.
           get { return this.TagField; }
           set{ this.TagField = value;}
       }
   }

   [XmlRoot("results")]
   public partial class QtreeListIterResult : ApiResult
   {
       private QtreeInfo[] AttributesListField;
       private string NextTagField;
       private long? NumRecordsField;
       /// <summary>
       /// <para>
       /// Information about Qtree Attribute.
       /// </para>
       /// </summary>
       [XmlArrayItem("qtree-info")]
       [XmlArray("attributes-list")]
       public QtreeInfo[] AttributesList
       {
           // Having no matching qtrees is not an error, so the list may be null or empty.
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
           // A value means more qtrees remain. Send it back in Tag.
           get { return this.NextTagField; }
           set{ this.NextTagField = value;}
       }
       /// <summary>
       /// <para>
       /// Number of qtree-list-iter records found.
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
