namespace GaldaLor.Filer.Fcp
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    #pragma warning disable 1591 // Missing XML comment for publicly visible type

    [XmlRoot("fcp-port-name-list-info")]
    public partial class FcpPortNameListInfo : NaApi<FcpPortNameListInfoResult>
    {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VerboseSpecified;
        #region Fields

        #region Verbose

        private bool? VerboseField;

        /// <summary>
        /// <para>When set to true (the default) all requested fields for
        /// the Fibre Channel and IP Addresses are returned just like
        /// in previous releases. When set to false only the port
        /// address and port name are returned.</para>
        /// </summary>
        [XmlElement("verbose")]
        public bool? Verbose
        {
            get
            {
                return this.VerboseField;
            }
            set
            {
                this.VerboseField = value;
                // Leaving Verbose unassigned keeps VerboseSpecified false, so the element is
                // omitted and the documented default of true applies.
                this.VerboseSpecified = true;
            }
        }

        #endregion

        #endregion

        #region API methods


        #endregion
    }
}
