using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Volume {
    /// <summary>
    /// Initiates the clone split operation on a clone volume.  The clone split operation
    /// separates a clone from its parent.
    /// Once a clone and its parent split, such that a clone is no longer tied to its parent,
    /// a clone is associated with a new parent that is a self referring relationship.
    /// </summary>
    [Serializable()]
    [XmlRoot("volume-clone-split-start")]
    public class VolumeCloneSplitStart: NaApi<VolumeCloneSplitStartResult> {
        /// <summary>
        /// 
        /// The name of a FlexClone volume whose blocks need to
		///             cease being shared with its parent.
        /// </summary>
        [XmlElement("volume")]
        public string Volume { get; set; }
        
    }
    
    /// <summary>
    /// Element of <see cref="GaldaLor.Filer.Volume.VolumeCloneSplitStart"/> The result of executing the action.
    /// </summary>
    [XmlRoot("results")]
    public class VolumeCloneSplitStartResult: ApiResult {
    }
}
