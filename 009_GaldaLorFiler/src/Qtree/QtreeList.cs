namespace GaldaLor.Filer.Qtree
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Retrieve the list of qtrees in a user-specified volume.
    ///</summary>
    
    [XmlRoot("qtree-list")]
    public partial class QtreeList: NaApi<QtreeListResult>
    {
        private string VolumeField;
        /// <summary>
        ///When specified, limits the QtreeList to qtrees
        ///                        contained in the specified volume.
        ///</summary>
        
        [XmlElement("volume")]
        public string Volume
        {
            // Leaving this null omits the volume element, so the per-volume limit is not applied.
            get { return VolumeField; }
            set { VolumeField = value; }
        }
    }
}
