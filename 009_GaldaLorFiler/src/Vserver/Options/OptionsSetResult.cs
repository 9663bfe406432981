using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Options
{
    /// <summary>
    /// Results for the <see cref="GaldaLor.Filer.Vserver.Options.OptionsSet"/> ZAPI.
    /// </summary>
    [XmlRoot("results")]
    public partial class OptionsSetResult : ApiResult
    {
        private string ClusterConstraintField;
        private string MessageField;
        /// <summary>
        /// Set to "scale" if the value of the cluster constraint can be changed.
        /// This element will only be present if there is a constraint on
        /// the option's value.
        /// </summary>
        [XmlElement("cluster-constraint")]
        public string ClusterConstraint
        {
            // Null when the response has no cluster-constraint element, which per the description
            // means the option's value has no constraint.
            get { return ClusterConstraintField; }
            set { ClusterConstraintField = value; }
        }

        /// <summary>
        /// Notification message to be displayed by the CLI.
        /// </summary>
        [XmlElement("message")]
        public string Message
        {
            // Free text meant for display; nothing in this class parses it.
            get { return MessageField; }
            set { MessageField = value; }
        }
    }
}
