/*
 * Maps the aggr-scrub-suspend request, whose only element is the aggregate name. The NaApi type
 * argument ties it to AggrScrubSuspendResult, which declares no members in this file.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Aggr
{
    using System = global::System;
    using GaldaLor;
	
	
    [System.Xml.Serialization.XmlRoot("aggr-scrub-suspend")]
    public partial class AggrScrubSuspend : NaApi<AggrScrubSuspendResult>
    {
        /// <summary>
        /// This string has no Specified flag; a null value is simply left out of the XML.
        /// </summary>
        private string AggregateField;
        [System.Xml.Serialization.XmlElement("aggregate")]
        public string Aggregate
        {
            get
            {
                return this.AggregateField;
            }
            set
            {
                this.AggregateField = value;
            }
        }
	}
    
    ///<summary>
    ///  The result of executing aggr-scrub-suspend
    ///</summary>
    [System.Xml.Serialization.XmlRoot("results")]
    public partial class AggrScrubSuspendResult : GaldaLor.ApiResult
    {
    }
}

#pragma warning restore 1591
