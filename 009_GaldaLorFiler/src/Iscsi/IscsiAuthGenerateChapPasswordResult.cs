namespace GaldaLor.Filer.Iscsi
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Generate a CHAP shared secret. The CHAP shared secret is a random string of
    ///      alphanumeric characters.
    /// <para>Element List: <list type="bullet">
    /// <item>string secret</item>
    /// </list></para>
    /// </summary>
    
    [XmlRoot("results")]
    public partial class IscsiAuthGenerateChapPasswordResult: ApiResult
    {
        private string SecretField;
        /// <summary>
        ///Randomly generated secret.
        ///</summary>
        
        [XmlElement("secret")]
        public string Secret
        {
            // The secret comes back in plain text in the response, so keep it out of logs and hold
            // it no longer than needed.
            get { return SecretField; }
            set { SecretField = value; }
        }
    }
}
