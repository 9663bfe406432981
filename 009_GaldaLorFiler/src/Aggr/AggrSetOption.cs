/*
 * Request and empty result types for aggr-set-option, which sends an aggregate name together with
 * one option name and one option value, all as plain strings.
 */
using System.Xml.Serialization;
using System;

namespace GaldaLor.Filer.Aggr
{
    [XmlRoot("aggr-set-option")]
    public class AggrSetOption : NaApi<AggrSetOptionResult>
    {
        [XmlElement("aggregate")]
        public String Aggregate { get; set; }

        [XmlElement("option-name")]
        public String OptionName { get; set; }

        [XmlElement("option-value")]
        public String OptionValue { get; set; }

    }

    [XmlRoot("results")]
    public class AggrSetOptionResult : ApiResult
    {
    }

}
