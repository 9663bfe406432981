/*
 * Describes the aggr-destroy request, which names an aggregate and takes an optional force flag.
 * The NaApi type argument pairs it with AggrDestroyResult, which declares no members in this file.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Aggr
{
    using System = global::System;
    using GaldaLor;
	
	
    [System.Xml.Serialization.XmlRoot("aggr-destroy")]
    public partial class AggrDestroy : NaApi<AggrDestroyResult>
    {
        /// <summary>
        /// This string has no Specified flag, so whether the aggregate element appears in the XML
        /// depends only on whether the value is null.
        /// </summary>
        private string AggregateField;
        private bool? ForceField;
        /// <summary>
        /// XmlSerializer writes the force element only while this is true. The Force setter turns
        /// it on, so an untouched request carries no force element at all.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        [global::System.Xml.Serialization.XmlElement("aggregate")]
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
        
        [System.Xml.Serialization.XmlElement("force")]
        public bool? Force
        {
            get
            {
                return this.ForceField;
            }
            set
            {
                this.ForceField = value;
                this.ForceSpecified = true;
            }
        }
	}
    
    ///<summary>
    ///  The result of executing aggr-destroy
    ///</summary>
    [System.Xml.Serialization.XmlRoot("results")]
    public partial class AggrDestroyResult : GaldaLor.ApiResult
    {
    }
}

#pragma warning restore 1591
