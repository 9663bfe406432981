/*
 * Describes one operation as an XML record holding its name, its command path and the name of the
 * API that executes it.
 */
namespace GaldaLor.Filer.Vserver.System
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    #pragma warning disable 1591 // Missing XML comment for publicly visible type

    /// <summary>
    /// The root element is operation-info when this type is serialized on its own.
    /// </summary>
    [XmlRoot("operation-info")]
    public class OperationInfo : NaSerializable
    {
        #region Fields

        #region ApiName

        /// <summary>
        /// Name of the API that executes the operation, distinct from Name.
        /// </summary>
        private string ApiNameField;

        /// <summary>
        /// <para>The name of the execution API</para>
        /// </summary>
        [XmlElement("api-name")]
        public string ApiName
        {
            get
            {
                return this.ApiNameField;
            }
            set
            {
                this.ApiNameField = value;
            }
        }

        #endregion

        #region CommandPath

        /// <summary>
        /// The command path kept as one string; nothing here splits it into parts.
        /// </summary>
        private string CommandPathField;

        /// <summary>
        /// <para>The command path of the operation</para>
        /// </summary>
        [XmlElement("command-path")]
        public string CommandPath
        {
            get
            {
                return this.CommandPathField;
            }
            set
            {
                this.CommandPathField = value;
            }
        }

        #endregion

        #region Name

        /// <summary>
        /// The operation's own name; all three members are independent strings, and a missing
        /// element leaves its property null.
        /// </summary>
        private string NameField;

        /// <summary>
        /// <para>The name of the operation</para>
        /// </summary>
        [XmlElement("name")]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }

        #endregion

        #endregion
    }
}
