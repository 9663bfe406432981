/*
 * Request naming an fpolicy policy and a SequenceNumber under fpolicy-enable-policy. Neither
 * member has a Specified flag, and the paired result class declares nothing beyond ApiResult.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Linq.Expressions;


namespace GaldaLor.Filer.Vserver.Fpolicy {
    [XmlRoot("fpolicy-enable-policy")]
    public class FpolicyEnablePolicy: NaApi<FpolicyEnablePolicyResult> {
        [XmlElement("policy-name")]
        public string PolicyName { get; set; }

        [XmlElement("sequence-number")]
        public Nullable<Int64> SequenceNumber { get; set; }
    }

    [XmlRoot("results")]
    public class FpolicyEnablePolicyResult: ApiResult {
    }
}
