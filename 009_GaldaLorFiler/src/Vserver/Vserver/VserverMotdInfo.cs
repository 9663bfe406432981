namespace GaldaLor.Filer.Vserver.Vserver
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    #pragma warning disable 1591 // Missing XML comment for publicly visible type

    [XmlRoot("vserver-motd-info")]
    public partial class VserverMotdInfo : NaSerializable
    {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsClusterMessageEnabledSpecified;
        #region Fields

        #region IsClusterMessageEnabled

        /// <summary>
        /// The global:: in the using above is required. Inside GaldaLor.Filer.Vserver, a plain System
        /// would resolve to GaldaLor.Filer.Vserver.System.
        /// </summary>
        private bool? IsClusterMessageEnabledField;

        /// <summary>
        /// <para>Is the cluster MOTD enabled?</para>
        /// </summary>
        [XmlElement("is-cluster-message-enabled")]
        public bool? IsClusterMessageEnabled
        {
            get
            {
                return this.IsClusterMessageEnabledField;
            }
            set
            {
                this.IsClusterMessageEnabledField = value;
                // Written only once assigned, through IsClusterMessageEnabledSpecified; Message
                // and Vserver have no such flag.
                this.IsClusterMessageEnabledSpecified = true;
            }
        }

        #endregion

        #region Message

        private string MessageField;

        /// <summary>
        /// <para>The contents of the MOTD.</para>
        /// </summary>
        [XmlElement("message")]
        public string Message
        {
            get
            {
                return this.MessageField;
            }
            set
            {
                this.MessageField = value;
            }
        }

        #endregion

        #region Vserver

        private string VserverField;

        /// <summary>
        /// <para>The name of the Vserver.</para>
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver
        {
            get
            {
                return this.VserverField;
            }
            set
            {
                this.VserverField = value;
            }
        }

        #endregion

        #endregion
    }
}
