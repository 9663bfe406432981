namespace GaldaLor.Filer.Cluster.ClusterImage
{
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// The ClusterImageUpdatePause API pauses the cluster image package update. Following are the situations when an update may not require to be paused. The update is either already paused or it is in the 'complete' state. To find out the state of the update, issue the 'cluster image show-update-progress' CLI command. To pause, the state of the update should be 'downloading', 'preparing to download', 'will be downloaded by date', 'validating' or 'installing in progress'. If the state of the update is 'downloaded' or 'prevalidated', the user should use ClusterImageUpdateCancel API to bring the update to initial 'available' state.
    /// </summary>
    [XmlRoot("cluster-image-update-pause")]
    public class ClusterImageUpdatePause : GaldaLor.NaApi<GaldaLor.Filer.Cluster.ClusterImage.ClusterImageUpdatePauseResult>
    {
    }
}
