namespace GaldaLor.Filer.Cluster.Ses
{
   using global::System.Xml;
   using global::System.Xml.Serialization;
   using GaldaLor;

   /// <summary>
   /// <para>
   /// Vendor-specific information reported by an SES enclosure.
   /// </para>
   /// </summary>
   [XmlRoot("eurologic-specific-info")]
   public partial class EurologicSpecificInfo: NaSerializable
   {
       private string EurologicApplicationVersionField;
       private string EurologicBackplaneByteField;
       private string EurologicBackplaneFunctionField;
       private string EurologicBackplaneIdField;
       private string EurologicCabinetIdField;
       private string EurologicKernelVersionField;
       private string EurologicSerialNoField;
       /// <summary>
       /// <para>
       /// Firmware version.
       /// </para>
       /// </summary>
       [XmlElement("eurologic-application-version")]
       public string EurologicApplicationVersion
       {
           // Every field in this class is kept as the text received, with no parsing or version
           // comparison.
           get { return this.EurologicApplicationVersionField; }
           set{ this.EurologicApplicationVersionField = value;}
       }
       /// <summary>
       /// <para>
       /// Backplane byte of the array frame powering the backplane with this SES FC client. The FC
       /// client is not reported via the SES function; hence its environment received from the array
       /// frame is reported.
       /// </para>
       /// </summary>
       [XmlElement("eurologic-backplane-byte")]
       public string EurologicBackplaneByte
       {
           // Kept as text. It describes the array frame powering the backplane, because the FC
           // client itself is not reported through SES.
           get { return this.EurologicBackplaneByteField; }
           set{ this.EurologicBackplaneByteField = value;}
       }
       /// <summary>
       /// <para>
       /// Backplane function byte of the array frame powering the backplane with this SES FC client.
       /// The FC client is not reported via the SES function; hence its environment received from
       /// the array frame is reported.
       /// </para>
       /// </summary>
       [XmlElement("eurologic-backplane-function")]
       public string EurologicBackplaneFunction
       {
           // Kept as text. Like the backplane byte, it describes the frame powering the backplane,
           // not the FC client.
           get { return this.EurologicBackplaneFunctionField; }
           set{ this.EurologicBackplaneFunctionField = value;}
       }
       /// <summary>
       /// <para>
       /// chassis ID.
       /// </para>
       /// </summary>
       [XmlElement("eurologic-backplane-id")]
       public string EurologicBackplaneId
       {
           // Kept as received. It is a chassis ID, separate from the cabinet ID below.
           get { return this.EurologicBackplaneIdField; }
           set{ this.EurologicBackplaneIdField = value;}
       }
       /// <summary>
       /// <para>
       /// Cabinet ID.
       /// </para>
       /// </summary>
       [XmlElement("eurologic-cabinet-id")]
       public string EurologicCabinetId
       {
           // Identifies the cabinet. Do not mix it up with the chassis ID above.
           get { return this.EurologicCabinetIdField; }
           set{ this.EurologicCabinetIdField = value;}
       }
       /// <summary>
       /// <para>
       /// Kernel version.
       /// </para>
       /// </summary>
       [XmlElement("eurologic-kernel-version")]
       public string EurologicKernelVersion
       {
           get { return this.EurologicKernelVersionField; }
           set{ this.EurologicKernelVersionField = value;}
       }
       /// <summary>
       /// <para>
       /// Serial number of the array frame hosting this SES client.
       /// </para>
       /// </summary>
       [XmlElement("eurologic-serial-no")]
       public string EurologicSerialNo
       {
           // This is the serial number of the hosting array frame, not of the SES client.
           get { return this.EurologicSerialNoField; }
           set{ this.EurologicSerialNoField = value;}
       }
   }
}
