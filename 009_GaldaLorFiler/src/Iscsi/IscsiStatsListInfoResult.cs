namespace GaldaLor.Filer.Iscsi
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Retrieves a list of iSCSI statistics.
    /// <para>Element List: <list type="bullet">
    /// <item>IscsiStatsInfo[] iscsi-stats</item>
    /// </list></para>
    /// </summary>
    
    [XmlRoot("results")]
    public partial class IscsiStatsListInfoResult: ApiResult
    {
        private IscsiStatsInfo[] IscsiStatsField;
        /// <summary>
        ///List of iSCSI statistics.
        ///</summary>
        
        [XmlArray("iscsi-stats")]
        [XmlArrayItem("iscsi-stats-info")]
        public IscsiStatsInfo[] IscsiStats
        {
            // Statistics arrive as a list of iscsi-stats-info entries, even though the request
            // names no target or interface.
            get { return IscsiStatsField; }
            set { IscsiStatsField = value; }
        }
    }
}
