namespace GaldaLor.Filer.Cluster.Sis
{
   using global::System.Xml;
   using global::System.Xml.Serialization;
   using GaldaLor;

   [XmlRoot("sis-logical-data")]
   public partial class SisLogicalData: NaSerializable
   {
       private decimal? LogicalDataLimitField;
       private decimal? LogicalDataSizeField;
       /// <summary>
       /// <para>
       /// Represents the effective size limit for the file system volume undergoing efficiency on.
       /// </para>
       /// </summary>
       [XmlElement("logical-data-limit")]
       public decimal? LogicalDataLimit
       {
           // Compare LogicalDataSize against this to see how close the volume is to its effective
           // limit.
           get { return this.LogicalDataLimitField; }
           set{ this.LogicalDataLimitField = value;}
       }
       /// <summary>
       /// <para>
       /// Represents the size of shared data within the file system volume undergoing efficiency on.
       /// </para>
       /// </summary>
       [XmlElement("logical-data-size")]
       public decimal? LogicalDataSize
       {
           // This setter raises no Specified flag. Null means the response carried no size.
           get { return this.LogicalDataSizeField; }
           set{ this.LogicalDataSizeField = value;}
       }
   }
}
