/*
 * Maps the aggr-verify-start request: an aggregate name plus two optional settings, a plex number
 * and a log-only flag. Each optional setting pairs a nullable field with an XmlIgnore'd Specified
 * flag that its setter raises, so XmlSerializer emits fix-plex and log-only only after the caller
 * has assigned them. The aggregate string has no such flag. The NaApi type argument binds the
 * request to AggrVerifyStartResult.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Aggr
{
    using System = global::System;
    using GaldaLor;
	
	
    [System.Xml.Serialization.XmlRoot("aggr-verify-start")]
    public partial class AggrVerifyStart : NaApi<AggrVerifyStartResult>
    {
        private string AggregateField;
        private long? FixPlexField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FixPlexSpecified;
        private bool? LogOnlyField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LogOnlySpecified;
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
        
        [System.Xml.Serialization.XmlElement("fix-plex")]
        public long? FixPlex
        {
            get
            {
                return this.FixPlexField;
            }
            set
            {
                this.FixPlexField = value;
                // The flag is raised even when null is assigned. Clear FixPlexSpecified by hand to
                // drop the fix-plex element again; LogOnlySpecified works the same way.
                this.FixPlexSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElement("log-only")]
        public bool? LogOnly
        {
            get
            {
                return this.LogOnlyField;
            }
            set
            {
                this.LogOnlyField = value;
                this.LogOnlySpecified = true;
            }
        }
	}
    
    ///<summary>
    ///  The result of executing aggr-verify-start
    ///</summary>
    [System.Xml.Serialization.XmlRoot("results")]
    public partial class AggrVerifyStartResult : GaldaLor.ApiResult
    {
    }
}

#pragma warning restore 1591
