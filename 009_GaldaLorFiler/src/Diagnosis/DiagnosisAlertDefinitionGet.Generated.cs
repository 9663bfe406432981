/*
 * Maps the diagnosis-alert-definition-get request and its result. The request carries an alert id,
 * a monitor and a node as strings, plus a DiagnosisAlertDefinitionInfo under desired-attributes.
 * The result returns the same type under attributes, so one type shapes both what is sent and what
 * comes back. No member has a Specified flag, so each element's presence follows only from whether
 * its reference is null.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Diagnosis
{
    using System = global::System;
    using GaldaLor;
	
	
    [System.Xml.Serialization.XmlRoot("diagnosis-alert-definition-get")]
    public partial class DiagnosisAlertDefinitionGet : NaApi<DiagnosisAlertDefinitionGetResult>
    {
        private string AlertIdField;
        /// <summary>
        /// A null value leaves the desired-attributes element out of the request XML entirely.
        /// </summary>
        private DiagnosisAlertDefinitionInfo DesiredAttributesField;
        private string MonitorField;
        private string NodeField;
        [System.Xml.Serialization.XmlElement("alert-id")]
        public string AlertId
        {
            get
            {
                return this.AlertIdField;
            }
            set
            {
                this.AlertIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("desired-attributes")]
        public DiagnosisAlertDefinitionInfo DesiredAttributes
        {
            get
            {
                return this.DesiredAttributesField;
            }
            set
            {
                this.DesiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("monitor")]
        public string Monitor
        {
            get
            {
                return this.MonitorField;
            }
            set
            {
                this.MonitorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("node")]
        public string Node
        {
            get
            {
                return this.NodeField;
            }
            set
            {
                this.NodeField = value;
            }
        }
	}
    
    ///<summary>
    ///  The result of executing diagnosis-alert-definition-get
    ///</summary>
    [System.Xml.Serialization.XmlRoot("results")]
    public partial class DiagnosisAlertDefinitionGetResult : GaldaLor.ApiResult
    {
        /// <summary>
        /// This is null when the response has no attributes element, because XmlSerializer leaves
        /// unmatched members at their default.
        /// </summary>
        private DiagnosisAlertDefinitionInfo AttributesField;
        [System.Xml.Serialization.XmlElement("attributes")]
        public DiagnosisAlertDefinitionInfo Attributes
        {
            get
            {
                return this.AttributesField;
            }
            set
            {
                this.AttributesField = value;
            }
        }
    }
}

#pragma warning restore 1591
