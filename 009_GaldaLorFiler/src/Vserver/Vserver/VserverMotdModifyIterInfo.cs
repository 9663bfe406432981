/*
 * Serializable per-entry outcome pairing a VserverMotdInfo key with an error code and an error
 * message.
 */
using System.Xml.Serialization;
using System;
using GaldaLor.Filer.Vserver.Vserver;

namespace GaldaLor.Filer.Vserver.Vserver
{
    [XmlRoot("vserver-motd-modify-iter-info")]
    public partial class VserverMotdModifyIterInfo : NaSerializable
    {
        /// <summary>
        /// ErrorCode follows the Specified pattern: assignment, including by the deserializer when
        /// the element is present, sets the flag. A record with no error-code element keeps the
        /// value null and the flag false.
        /// </summary>
        private global::System.Nullable<long> ErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        [XmlElement("error-code")]
        public global::System.Nullable<long> ErrorCode
        {
            get { return ErrorCodeField; }
            set
            {
                ErrorCodeField = value;
                ErrorCodeSpecified = true;
            }
        }

        [XmlElement("error-message")]
        public String ErrorMessage { get; set; }

        [XmlElement("vserver-motd-key")]
        public VserverMotdInfo VserverMotdKey { get; set; }

    }
}
