namespace GaldaLor.Filer.Lun
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Obtain a list of LUNs issued on a specific Volume and/or Snapshot.
    ///In most configurations, LUN clones exist only on active
    ///file-systems. However, once a snapshot has been take, and
    ///a LUN clone is split off a snapshot, the snapshot will
    ///contain multiple LUN clone information.
    /// <para>Element List: <list type="bullet">
    /// <item>LunCloneListsInfo[] lun-clone-list</item>
    /// </list></para>
    /// </summary>
    
    [XmlRoot("results")]
    public partial class LunCloneListInfoResult: ApiResult
    {
        private LunCloneListsInfo[] LunCloneListField;
        /// <summary>
        ///A detailed status information list. Each entry represents one LUN clone.
        ///</summary>
        
        [XmlArray("lun-clone-list")]
        [XmlArrayItem("lun-clone-lists-info")]
        public LunCloneListsInfo[] LunCloneList
        {
            // The wrapper is lun-clone-list, but each entry is lun-clone-lists-info with an extra
            // s. Both names must match the controller exactly.
            get { return LunCloneListField; }
            set { LunCloneListField = value; }
        }
    }
}
