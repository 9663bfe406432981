/*
 * Asks for the counters of one performance object, named by the objectname element, and maps the
 * reply's counters wrapper into a CounterInfo array. A null objectname omits that element from the
 * request.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Perf {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("perf-object-counter-list-info", Namespace="", IsNullable=false)]
    public partial class PerfObjectCounterListInfo : NaApi<PerfObjectCounterListInfoResult> {
        private string ObjectnameField;
        [System.Xml.Serialization.XmlElement("objectname", typeof(string))]
        public string Objectname
        {
            get { return ObjectnameField; }
            set { ObjectnameField = value; }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class PerfObjectCounterListInfoResult : ApiResult {
        /// <summary>
        /// Each entry comes from a counter-info item. The array is null when the reply has no
        /// counters wrapper and zero-length when the wrapper is empty.
        /// </summary>
        private CounterInfo[] CountersField;
        [System.Xml.Serialization.XmlArrayAttribute("counters", Namespace="")]
        [System.Xml.Serialization.XmlArrayItemAttribute("counter-info", Namespace="")]
        public CounterInfo[] Counters
        {
            get { return CountersField; }
            set { CountersField = value; }
        }
    }
}
