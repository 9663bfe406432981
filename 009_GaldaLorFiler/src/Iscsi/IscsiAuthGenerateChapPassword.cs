namespace GaldaLor.Filer.Iscsi
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Generate a CHAP shared secret. The CHAP shared secret is a random string of
    ///      alphanumeric characters.
    ///</summary>
    
    [XmlRoot("iscsi-auth-generate-chap-password")]
    public  class IscsiAuthGenerateChapPassword: NaApi<IscsiAuthGenerateChapPasswordResult>
    {
    }
}
