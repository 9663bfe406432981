/*
 * Request for fpolicy-policy-create that describes a new policy: its name, engine, list of event
 * names, privileged-access settings and several boolean switches. The four booleans each use the
 * Specified pattern, so only those a caller assigns reach the XML; the string members are not
 * flagged. The reply is deserialized into FpolicyPolicyCreateResult, whose one member holds the
 * created policy as an FpolicyPolicyInfo.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Linq.Expressions;


namespace GaldaLor.Filer.Vserver.Fpolicy {
    [XmlRoot("fpolicy-policy-create")]
    public class FpolicyPolicyCreate: NaApi<FpolicyPolicyCreateResult> {
        private Nullable<bool> _allowPrivilegedAccess;
        [XmlElement("allow-privileged-access")]
        public Nullable<bool> AllowPrivilegedAccess { get { return _allowPrivilegedAccess; } set { _allowPrivilegedAccess = value; AllowPrivilegedAccessSpecified = true; } } public bool AllowPrivilegedAccessSpecified = false;

        [XmlElement("engine-name")]
        public string EngineName { get; set; }

        /// <summary>
        /// Serialized as a wrapper element named events holding one event-name child per string;
        /// for example, two names give an events element with two event-name children. A null array
        /// leaves the wrapper out.
        /// </summary>
        [XmlArrayItem("event-name", Type = typeof (string))]
        [XmlArray("events")]
        public string[] Events { get; set; }

        /// <summary>
        /// As with the other flagged booleans here, assigning IsMandatory, even to null, sets
        /// IsMandatorySpecified and so includes is-mandatory in the output.
        /// </summary>
        private Nullable<bool> _isMandatory;
        [XmlElement("is-mandatory")]
        public Nullable<bool> IsMandatory { get { return _isMandatory; } set { _isMandatory = value; IsMandatorySpecified = true; } } public bool IsMandatorySpecified = false;

        private Nullable<bool> _isPassthroughReadEnabled;
        [XmlElement("is-passthrough-read-enabled")]
        public Nullable<bool> IsPassthroughReadEnabled { get { return _isPassthroughReadEnabled; } set { _isPassthroughReadEnabled = value; IsPassthroughReadEnabledSpecified = true; } } public bool IsPassthroughReadEnabledSpecified = false;

        [XmlElement("policy-name")]
        public string PolicyName { get; set; }

        [XmlElement("privileged-user-name")]
        public string PrivilegedUserName { get; set; }

        private Nullable<bool> _returnRecord;
        [XmlElement("return-record")]
        public Nullable<bool> ReturnRecord { get { return _returnRecord; } set { _returnRecord = value; ReturnRecordSpecified = true; } } public bool ReturnRecordSpecified = false;
    }

    [XmlRoot("results")]
    public class FpolicyPolicyCreateResult: ApiResult {
        [XmlElement("result")]
        public FpolicyPolicyInfo Result { get; set; }
    }
}
