using System;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.Snapmirror
{
    [XmlRoot("snapmirror-history-info")]
    public partial class SnapmirrorHistoryInfo : GaldaLor.NaSerializable
    {
        private string AdditionalInfoField;
        private string DestinationLocationField;
        private string DestinationVolumeField;
        private string DestinationVserverField;
        private int EndTimeField;
        private string OperationIdField;
        private string OperationTypeField;
        private string RelationshipGroupTypeField;
        private string RelationshipIdField;
        private string ResultField;
        private string SourceLocationField;
        private string SourceVolumeField;
        private string SourceVserverField;
        private int StartTimeField;
        private decimal? TransferSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TransferSizeSpecified;
        /// <summary>
        /// <para>Additional failure or success information.</para>
        /// </summary>
        
        [XmlElement("additional-info")]
        public string AdditionalInfo
        {
            get { return this.AdditionalInfoField; }
            set { this.AdditionalInfoField = value; }
        }
        
        /// <summary>
        /// <para>Destination location for a SnapMirror relationship.</para>
        /// </summary>
        
        [XmlElement("destination-location")]
        public string DestinationLocation
        {
            get { return this.DestinationLocationField; }
            set { this.DestinationLocationField = value; }
        }
        
        /// <summary>
        /// <para>The name of the destination volume.</para>
        /// </summary>
        
        [XmlElement("destination-volume")]
        public string DestinationVolume
        {
            get { return this.DestinationVolumeField; }
            set { this.DestinationVolumeField = value; }
        }
        
        /// <summary>
        /// <para>The name of the destination Vserver.</para>
        /// </summary>
        
        [XmlElement("destination-vserver")]
        public string DestinationVserver
        {
            get { return this.DestinationVserverField; }
            set { this.DestinationVserverField = value; }
        }
        
        /// <summary>
        /// <para>Timestamp of when a SnapMirror operation ended.</para>
        /// </summary>
        
        [XmlElement("end-time")]
        public int EndTime
        {
            // This is a non-nullable int with no Specified flag. It is always written, and it
            // reads as 0 when the element is absent.
            get { return this.EndTimeField; }
            set { this.EndTimeField = value; }
        }
        
        /// <summary>
        /// <para>Identifier for operation taken by Snapmirror that is
        /// unique by vserver.</para>
        /// </summary>
        
        [XmlElement("operation-id")]
        public string OperationId
        {
            // This ID is only unique within a Vserver. Pair it with the Vserver when matching
            // operations.
            get { return this.OperationIdField; }
            set { this.OperationIdField = value; }
        }
        
        /// <summary>
        /// <para>Type of SnapMirror operation. Possible values
        /// include: "initialize", "update", "resync",
        /// "restore".</para>
        /// </summary>
        
        [XmlElement("operation-type")]
        public string OperationType
        {
            // This is a plain string. Values beyond the listed ones still deserialize.
            get { return this.OperationTypeField; }
            set { this.OperationTypeField = value; }
        }
        
        /// <summary>
        /// <para>Type of relationship group. Possible values
        /// include: "consisgroup_member", "fanin_member",
        /// "fanout_member", "none"</para>
        /// </summary>
        
        [XmlElement("relationship-group-type")]
        public string RelationshipGroupType
        {
            get { return this.RelationshipGroupTypeField; }
            set { this.RelationshipGroupTypeField = value; }
        }
        
        /// <summary>
        /// <para>Unique identifier for each SnapMirror
        /// relationship.</para>
        /// </summary>
        
        [XmlElement("relationship-id")]
        public string RelationshipId
        {
            get { return this.RelationshipIdField; }
            set { this.RelationshipIdField = value; }
        }
        
        /// <summary>
        /// <para>Status of operation at the end.</para>
        /// </summary>
        
        [XmlElement("result")]
        public string Result
        {
            // This holds the status at the end of the operation. Use AdditionalInfo for details.
            get { return this.ResultField; }
            set { this.ResultField = value; }
        }
        
        /// <summary>
        /// <para>Source location for a SnapMirror relationship.</para>
        /// </summary>
        
        [XmlElement("source-location")]
        public string SourceLocation
        {
            get { return this.SourceLocationField; }
            set { this.SourceLocationField = value; }
        }
        
        /// <summary>
        /// <para>The name of the source volume.</para>
        /// </summary>
        
        [XmlElement("source-volume")]
        public string SourceVolume
        {
            get { return this.SourceVolumeField; }
            set { this.SourceVolumeField = value; }
        }
        
        /// <summary>
        /// <para>The name of the source Vserver.</para>
        /// </summary>
        
        [XmlElement("source-vserver")]
        public string SourceVserver
        {
            get { return this.SourceVserverField; }
            set { this.SourceVserverField = value; }
        }
        
        /// <summary>
        /// <para>Timestamp of when a SnapMirror operation started.</para>
        /// </summary>
        
        [XmlElement("start-time")]
        public int StartTime
        {
            // Like EndTime, this reads as 0 when absent. Check both values before subtracting. For
            // example, a start of 1000 and an end of 1090 gives 90.
            get { return this.StartTimeField; }
            set { this.StartTimeField = value; }
        }
        
        /// <summary>
        /// <para>Requested transfer size.</para>
        /// </summary>
        
        [XmlElement("transfer-size")]
        public decimal? TransferSize
        {
            // This is null when the element is absent. Unlike the time fields, it is not forced to
            // 0.
            get { return this.TransferSizeField; }
            set { this.TransferSizeField = value; TransferSizeSpecified=true; }
        }
    }
}
