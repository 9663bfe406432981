namespace GaldaLor.Filer.Vserver.Volume
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// Determine the aggregate UUID where the volume resides. This API is
    /// applicable to Cluster-Mode only.
    /// </summary>
    [XmlRoot("results")]
    public partial class VolumeContainerResult : ApiResult
    {
        
        /// <summary>
        /// <para>
        /// UUID of the aggregate which hosts this volume
        /// </para>
        /// </summary>
        [XmlElement("containing-aggregate")]
        public string ContainingAggregate
        {
            // UUID of the hosting aggregate, not its name. Null when the reply has no
            // containing-aggregate element.
            get { return ContainingAggregateField; }
            set { ContainingAggregateField = value; }
        }
        protected string ContainingAggregateField;
    }
}
