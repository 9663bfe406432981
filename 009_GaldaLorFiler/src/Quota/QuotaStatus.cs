namespace GaldaLor.Filer.Quota
{
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("quota-status", Namespace="", IsNullable=false)]
    public partial class QuotaStatus : NaApi<QuotaStatusResult> {
        private string VolumeField;
        [XmlElement("volume", typeof(string))]
        public  string Volume {  get { return this.VolumeField; } set { this.VolumeField = value; } }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class QuotaStatusResult : ApiResult {
        private long? PercentCompleteField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentCompleteSpecified;
        private string QuotaErrorsField;
        private string ReasonField;
        private string StatusField;
        private string SubstatusField;
        [XmlElement("percent-complete", typeof(long?))]
        public  long? PercentComplete { 
            get { return this.PercentCompleteField; }
            set { this.PercentCompleteField = value; PercentCompleteSpecified = true; }
        }
        [XmlElement("quota-errors", typeof(string))]
        public  string QuotaErrors {  get { return this.QuotaErrorsField; } set { this.QuotaErrorsField = value; } }
        [XmlElement("reason", typeof(string))]
        public  string Reason {  get { return this.ReasonField; } set { this.ReasonField = value; } }
        [XmlElement("status", typeof(string))]
        public  string Status {  get { return this.StatusField; } set { this.StatusField = value; } }
        [XmlElement("substatus", typeof(string))]
        public  string Substatus {  get { return this.SubstatusField; } set { this.SubstatusField = value; } }
    }
}
