using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Autosupport
{
    /// <summary>
    /// Cancel any AutoSupports that are queued for transmission.
    /// </summary>
    [XmlRoot("autosupport-history-cancel")]
    public partial class AutosupportHistoryCancel : NaApi<AutosupportHistoryCancelResult>
    {
        private string DestinationField;
        private string NodeNameField;
        private decimal? SeqNumField;
        /// <summary>
        /// Should be daemon.
        /// </summary>
        [XmlElement("destination")]
        public string Destination
        {
            // Sent verbatim; the value named in the summary is not enforced here.
            get { return this.DestinationField;}
            set { this.DestinationField = value;}
        }
        
        /// <summary>
        /// Specifies which system history is to be cancelled.
        /// </summary>
        [XmlElement("node-name")]
        public string NodeName
        {
            // Null leaves node-name out.
            get { return this.NodeNameField;}
            set { this.NodeNameField = value;}
        }
        
        /// <summary>
        /// Sequence number of the AutoSupport to cancel.
        /// </summary>
        [XmlElement("seq-num")]
        public decimal? SeqNum
        {
            // No Specified flag accompanies this nullable. XmlSerializer writes a null value as an
            // element marked xsi:nil rather than omitting it.
            get { return this.SeqNumField;}
            set { this.SeqNumField = value;}
        }
        
    }

    ///<summary>Results for the autosupport-history-cancel API</summary>
    [XmlRoot("results")]
    public partial class AutosupportHistoryCancelResult : ApiResult
    {
    }
}
