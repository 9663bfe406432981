namespace GaldaLor.Filer.Net
{
    using System = global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using global::System.Net.Security;
    /// <summary>
    ///I18N STRINGS
    /// <field name="Operation">
    ///<para>
    ///<para>I18N STRINGS</para>
    ///</para>
    ///</field>
    /// <field name="Status">
    ///<para>
    ///<para>I18N STRINGS</para>
    ///</para>
    ///</field>
    [System.Xml.Serialization.XmlRootAttribute("config-status-info")]
    public partial class ConfigStatusInfo : NaSerializable {
        private string OperationField;
        private string StatusField;
        
        /// <summary>
        ///I18N STRINGS
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("operation")]
        public string Operation {
            // The operation is kept as text. No fixed set of values is enforced here.
            get {
                return this.OperationField;
            }
            set {
                this.OperationField = value;
            }
        }
        
        /// <summary>
        ///I18N STRINGS
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("status")]
        public string Status {
            // The status is a plain string. Compare against the exact text the reply uses.
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
    }
}
