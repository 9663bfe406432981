/*
 * Describes a qtree-create request as six optional string elements, from export-policy to volume,
 * and binds it to an empty QtreeCreateResult. Every member is a string with no Specified switch,
 * so anything left null is not written and no value is checked or converted here.
 */
namespace GaldaLor.Filer.Vserver.Qtree
{
    using System = global::System;

    [System.Xml.Serialization.XmlRootAttribute("qtree-create")]
    public partial class QtreeCreate : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Qtree.QtreeCreateResult>
    {
        /// <summary>
        /// Only null omits an element; an empty string still writes an empty export-policy element.
        /// </summary>
        private string ExportPolicyField;
        private string ModeField;
        private string OplocksField;
        private string QtreeField;
        private string SecurityStyleField;
        private string VolumeField;

        [System.Xml.Serialization.XmlElement("export-policy")]
        public string ExportPolicy
        {
            get
            {
                return this.ExportPolicyField;
            }
            set
            {
                this.ExportPolicyField = value;
            }
        }

        /// <summary>
        /// Kept as a string rather than a number, so leading zeros survive: 0755 is written as
        /// typed, whereas an int would serialize as 755.
        /// </summary>
        [System.Xml.Serialization.XmlElement("mode")]
        public string Mode
        {
            get
            {
                return this.ModeField;
            }
            set
            {
                this.ModeField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("oplocks")]
        public string Oplocks
        {
            get
            {
                return this.OplocksField;
            }
            set
            {
                this.OplocksField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("qtree")]
        public string Qtree
        {
            get
            {
                return this.QtreeField;
            }
            set
            {
                this.QtreeField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("security-style")]
        public string SecurityStyle
        {
            get
            {
                return this.SecurityStyleField;
            }
            set
            {
                this.SecurityStyleField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("volume")]
        public string Volume
        {
            get
            {
                return this.VolumeField;
            }
            set
            {
                this.VolumeField = value;
            }
        }
    }

    /// <summary>
    /// Has no members of its own, so child elements in the reply's results root are ignored unless
    /// its ApiResult base maps them.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class QtreeCreateResult : ApiResult
    {

    }
}
