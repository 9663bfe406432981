/*
 * Reports the outcome for one option in a modify request: an optional numeric error code, an error
 * message and the OptionInfo that identifies the option.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Options
{
    /// <summary>
    /// Details about a request to modify options.
    /// </summary>
    [XmlRoot("options-modify-iter-info")]
    public partial class OptionsModifyIterInfo : NaSerializable
    {
        private long? ErrorCodeField;
        /// <summary>
        /// The setter raises ErrorCodeSpecified; on read it is true only when error-code was
        /// present.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        private OptionInfo OptionsKeyField;

        [ XmlElement("error-code") ]
        public long? ErrorCode 
        {
            get { return ErrorCodeField; }
            set { ErrorCodeField = value; ErrorCodeSpecified = true; }
        }

        [ XmlElement("error-message") ]
        public string ErrorMessage 
        {
            get { return ErrorMessageField; }
            set { ErrorMessageField = value; }
        }

        [ XmlElement("options-key") ]
        public OptionInfo OptionsKey 
        {
            get { return OptionsKeyField; }
            set { OptionsKeyField = value; }
        }

    }
}
