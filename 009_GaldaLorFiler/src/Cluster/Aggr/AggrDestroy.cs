using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Aggr
{
    /// <summary>
    /// Destroy a specified aggregate or plex.
    /// </summary>
    [XmlRoot("aggr-destroy")]
    public partial class AggrDestroy : NaApi<AggrDestroyResult>
    {
        private string AggregateField;
        private string PlexField;
        /// <summary>
        /// Name of the aggregate being destroyed.
        /// </summary>
        [XmlElement("aggregate")]
        public string Aggregate
        {
            // Both names are optional strings here. A null one is omitted from the request, and
            // nothing checks which one was set.
            get { return this.AggregateField;}
            set { this.AggregateField = value;}
        }
        
        /// <summary>
        /// Name of plex being destroyed.
        /// </summary>
        [XmlElement("plex")]
        public string Plex
        {
            get { return this.PlexField;}
            set { this.PlexField = value;}
        }
        
    }

    ///<summary>Results for the aggr-destroy API</summary>
    [XmlRoot("results")]
    public partial class AggrDestroyResult : ApiResult
    {
    }
}
