using System;
using GaldaLor;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Autosupport
{
    [XmlRootAttribute("autosupport-budget-info")]
    public partial class AutosupportBudgetInfo : NaSerializable
    {
        private string NodeNameField;
        private global::System.Nullable<decimal> SizeLimitField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizeLimitSpecified;
        private string SubsystemField;
        private string TimeLimitField;

        #region Properties

        /// <summary>
        /// Node name corresponding to this budget item.
        /// </summary>
        [XmlElementAttribute("node-name")]
        public string NodeName {
            // This type is both a reply record and the query or desired-attributes template in
            // AutosupportBudgetGetIter. Only assigned fields are written.
            get { return NodeNameField; }
            set { NodeNameField = value; }
        }
        
        /// <summary>
        /// Size limit for this budget item
        /// </summary>
        [XmlElementAttribute("size-limit")]
        public global::System.Nullable<decimal> SizeLimit {
            // Assigning, even null, marks size-limit for output. The value is kept as the server
            // sends it, with no unit conversion.
            get { return SizeLimitField; }
            set { SizeLimitField = value; SizeLimitSpecified = true; }
        }
        
        /// <summary>
        /// Name of the subsystem to which this budget item refers.
        /// </summary>
        [XmlElementAttribute("subsystem")]
        public string Subsystem {
            get { return SubsystemField; }
            set { SubsystemField = value; }
        }
        
        /// <summary>
        /// Time limit for this budget item
        /// </summary>
        [XmlElementAttribute("time-limit")]
        public string TimeLimit {
            // time-limit stays a string and is not parsed here.
            get { return TimeLimitField; }
            set { TimeLimitField = value; }
        }

        #endregion
    }
}
