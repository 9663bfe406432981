/*
 * Represents one outcome entry as a snapmirror-abort-iter-info XML element. It holds an error code
 * and message, an operation id string and a nested SnapmirrorInfo key.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
	[XmlRootAttribute("snapmirror-abort-iter-info")]
    public partial class SnapmirrorAbortIterInfo : NaSerializable
    {
        private Nullable<long> ErrorCodeField;
        /// <summary>
        /// ErrorCodeSpecified follows the element when read. A present error-code sets the value
        /// through the setter and raises the flag; an absent one leaves null and false. Only a
        /// raised flag writes the element back out.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        private string ResultOperationIdField;
        private SnapmirrorInfo SnapmirrorKeyField;
        [XmlElementAttribute("error-code")]
        public Nullable<long> ErrorCode
        {
            get { return this.ErrorCodeField; }
            set { this.ErrorCodeField = value; this.ErrorCodeSpecified = true; }
        }

        [XmlElementAttribute("error-message")]
        public string ErrorMessage
        {
            get { return this.ErrorMessageField; }
            set { this.ErrorMessageField = value; }
        }

        [XmlElementAttribute("result-operation-id")]
        public string ResultOperationId
        {
            get { return this.ResultOperationIdField; }
            set { this.ResultOperationIdField = value; }
        }

        [XmlElementAttribute("snapmirror-key")]
        public SnapmirrorInfo SnapmirrorKey
        {
            get { return this.SnapmirrorKeyField; }
            set { this.SnapmirrorKeyField = value; }
        }
    }
}
