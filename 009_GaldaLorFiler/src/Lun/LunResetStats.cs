namespace GaldaLor.Filer.Lun
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///ReSet LUN statistics.
    ///</summary>
    
    [XmlRoot("lun-reset-stats")]
    public partial class LunResetStats: NaApi<LunResetStatsResult>
    {
        private string PathField;
        /// <summary>
        ///Full path name of LUN.
        ///</summary>
        
        [XmlElement("path")]
        public string Path
        {
            // A null path omits the path element entirely, and no check is made on the string
            // here.
            get { return PathField; }
            set { PathField = value; }
        }
    }
}
