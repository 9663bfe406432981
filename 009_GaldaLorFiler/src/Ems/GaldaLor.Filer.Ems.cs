/*
 * Defines the ems-autosupport-log request, an NaApi carrying strings plus a nullable bool and two
 * nullable longs, and its empty reply type. None of its members has a Specified flag, so whether a
 * value is sent depends only on the value itself.
 */
namespace GaldaLor.Filer.Ems {
    using System = global::System;
    using global::System.Xml.Serialization;

    // API Class
    [System.Xml.Serialization.XmlRootAttribute("ems-autosupport-log", Namespace="", IsNullable=false)]
    public partial class EmsAutosupportLog : global::GaldaLor.NaApi<global::GaldaLor.Filer.Ems.EmsAutosupportLogResult> { 
        /// <summary>
        /// All eight backing fields are written and read directly by the matching properties, with
        /// no formatting or checks.
        /// </summary>
        private string AppVersionField;
        /// <summary>
        /// AutoSupport is a nullable bool without a Specified companion, unlike the flags in the
        /// other request classes.
        /// </summary>
        private global::System.Nullable<bool> AutoSupportField;
        private string CategoryField;
        private string ComputerNameField;
        private string EventDescriptionField;
        /// <summary>
        /// EventId and LogLevel are nullable longs stored as given. No range or allowed-value check
        /// is applied.
        /// </summary>
        private global::System.Nullable<long> EventIdField;
        private string EventSourceField;
        private global::System.Nullable<long> LogLevelField;
        
        [System.Xml.Serialization.XmlElementAttribute("app-version", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AppVersion {
            get {
                return this.AppVersionField;
            }
            set {
                this.AppVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("auto-support", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<bool> AutoSupport {
            get {
                return this.AutoSupportField;
            }
            set {
                this.AutoSupportField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("category", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Category {
            get {
                return this.CategoryField;
            }
            set {
                this.CategoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("computer-name", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ComputerName {
            get {
                return this.ComputerNameField;
            }
            set {
                this.ComputerNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("event-description", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string EventDescription {
            get {
                return this.EventDescriptionField;
            }
            set {
                this.EventDescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("event-id", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> EventId {
            get {
                return this.EventIdField;
            }
            set {
                this.EventIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("event-source", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string EventSource {
            get {
                return this.EventSourceField;
            }
            set {
                this.EventSourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("log-level", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> LogLevel {
            get {
                return this.LogLevelField;
            }
            set {
                this.LogLevelField = value;
            }
        }
    }

    /// <summary>
    /// Empty reply type: a response to ems-autosupport-log is read only into what ApiResult
    /// declares.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public class EmsAutosupportLogResult : global::GaldaLor.ApiResult {

    }
}
