namespace GaldaLor.Filer.Cluster.Aggr {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Use this API to rename an aggregate. This operation generates new file handles for every file living on this aggregate. Therefore use this API with care - as this could adversely impact the workload. When you rename an aggregate, it is good practice to rename volumes that have the aggregate name as part of the volume name - so that everything is in sync. <br><br><b>Note:</b> The name can be specified using the fields <code>aggregate</code> or <code>uuid</code>.
    /// </summary>

    [XmlRoot("aggr-rename")]
    public partial class AggrRename : global::GaldaLor.NaApi<AggrRenameResult>
    {
        private string AggregateField;
        private string NewAggregateNameField;

        /// <summary>
        /// Name of the aggregate to rename
        /// </summary>
        
        [XmlElement("aggregate")]
        public string Aggregate {
            get { return AggregateField; }
            set { AggregateField = value; }
        }
        
        /// <summary>
        /// The new name of the aggregate
        /// </summary>
        
        [XmlElement("new-aggregate-name")]
        public string NewAggregateName {
            get { return NewAggregateNameField; }
            // Renaming issues new file handles for every file on the aggregate, which can disturb
            // the workload. Volumes named after the aggregate keep the old name unless they are
            // renamed too.
            set { NewAggregateNameField = value; }
        }
    }

    /// <summary>
    /// ZAPI results for the <see cref="AggrRename"/> API.
    /// </summary>

    [XmlRoot("results")]
    public class AggrRenameResult : global::GaldaLor.ApiResult
    {
    }
}
