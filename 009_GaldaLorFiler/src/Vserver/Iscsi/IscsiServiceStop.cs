namespace GaldaLor.Filer.Vserver.Iscsi {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Stop the iSCSI Service.
    /// </summary>
    [XmlRoot("iscsi-service-stop")]
    public class IscsiServiceStop : GaldaLor.NaApi<IscsiServiceStopResult> {
    }
}
