namespace GaldaLor.Filer.Fpolicy {
    using System = global::System;
    using global::System.Xml;
    using GaldaLor;
    
    /// <summary>
    /// Represents an SecondaryServerInfo
    /// <para>
    /// 
    /// </para>
    /// Contains the following elements: 
    /// <para>
    /// "server-ip": IP address of the secondary server.
    /// </para>
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("secondary-server-info")]
    public partial class  SecondaryServerInfo : GaldaLor.NaSerializable {
        private string ServerIpField;
        #region Properties
        #region ServerIp
        ///<summary>
        ///Gets/Sets ServerIp
        ///</summary>
        [System.Xml.Serialization.XmlElement("server-ip")]
        public string ServerIp  {
            // The server address is plain text. FpolicyServerStop uses the same server-ip element
            // name, so a value passes between them unchanged.
            get {
                return this.ServerIpField;
            }
            set {
                this.ServerIpField = value;
            }
        }
        #endregion
        #endregion
    }
}
