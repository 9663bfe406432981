namespace GaldaLor.Filer.Nfs
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Get a list of all clients and their identified NFS requests
    ///</summary>
    
    [XmlRoot("nfs-monitor-list")]
    public  class NfsMonitorList: NaApi<NfsMonitorListResult>
    {
    }
}
