namespace GaldaLor.Filer.Vserver.Iscsi
{
    using global::System.Xml.Serialization;


    /// <summary>
    /// <para>Starts the iSCSI service for Vserver.  Vserver must have an
    /// FCP license.  Also, the protocol must already be set to iscsi using
    /// the vserver modify command.  Returns an error if the service is already
    /// running.</para>
    /// </summary>
    [XmlRoot("iscsi-service-start")]
    public class IscsiServiceStart : NaApi<IscsiServiceStartResult>
    {
    }
}
