/*
 * Holds the priority-list-info call, whose request has no parameters, and the result it
 * deserializes. The request serializes to a bare priority-list-info root. The results element
 * supplies enabled-components, io-concurrency, nvlog-cp-completion, nvlog-cp-threshold and a
 * status string.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Priority
{
    /// <summary>
    /// No members, so the request body is only the empty root element.
    /// </summary>
    [XmlRoot("priority-list-info", Namespace = "")]
    public class PriorityListInfo : NaApi<PriorityListInfoResult>
    {
    }
    [XmlRoot("results", Namespace = "")]
    public partial class PriorityListInfoResult : ApiResult
    {
        private string EnabledComponentsField;
        private long? IoConcurrencyField;
        private string NvlogCpCompletionField;
        /// <summary>
        /// int? rather than long?, so threshold text outside the Int32 range, e.g. 3000000000,
        /// makes deserialization fail instead of being stored.
        /// </summary>
        private int? NvlogCpThresholdField;
        private string StatusField;
        [XmlElement("enabled-components", Namespace = "")]
        public string EnabledComponents
        {
            get { return EnabledComponentsField; }
            set { EnabledComponentsField = value;  }
        }
        [XmlElement("io-concurrency", Namespace = "")]
        public long? IoConcurrency
        {
            get { return IoConcurrencyField; }
            set { IoConcurrencyField = value;  }
        }
        [XmlElement("nvlog-cp-completion", Namespace = "")]
        public string NvlogCpCompletion
        {
            get { return NvlogCpCompletionField; }
            set { NvlogCpCompletionField = value;  }
        }
        [XmlElement("nvlog-cp-threshold", Namespace = "")]
        public int? NvlogCpThreshold
        {
            get { return NvlogCpThresholdField; }
            set { NvlogCpThresholdField = value;  }
        }
        [XmlElement("status", Namespace = "")]
        public string Status
        {
            get { return StatusField; }
            set { StatusField = value;  }
        }
    }
}
