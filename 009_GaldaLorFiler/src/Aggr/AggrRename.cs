namespace GaldaLor.Filer.Aggr
{
    [global::System.Xml.Serialization.XmlRoot("aggr-rename")]
    public partial class AggrRename : global::GaldaLor.NaApi<global::GaldaLor.Filer.Aggr.AggrRenameResult>
    {
        private string AggregateField;
        private string NewAggregateNameField;
        /// <summary>
        /// Set this input tag to the name of the aggregate that needs to be
        /// renamed.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("aggregate")]
        public string Aggregate
        {
            get
            {
                return this.AggregateField;
            }
            set
            {
                // No check is made here; a null name leaves the aggregate element out of the
                // serialized request.
                this.AggregateField = value;
            }
        }
        /// <summary>
        /// Set this input tag to the new name of the aggregate.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("new-aggregate-name")]
        public string NewAggregateName
        {
            get
            {
                return this.NewAggregateNameField;
            }
            set
            {
                // Likewise unchecked; null omits new-aggregate-name from the request.
                this.NewAggregateNameField = value;
            }
        }
    }
    /// <summary>
    /// The reply is read from a results root element and declares no members of its own.
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("results")]
    public class AggrRenameResult : global::GaldaLor.ApiResult
    {
    }
}
