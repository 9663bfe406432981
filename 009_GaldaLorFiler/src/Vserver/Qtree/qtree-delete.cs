using System;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Vserver.Qtree {
    /// <summary>
    /// Remove a qtree, irrevocably deleting all the associated files and
    /// directories.
    /// </summary>
    [XmlRootAttribute("qtree-delete")]
    public partial class QtreeDelete : NaApi<QtreeDeleteResult> {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        // If "false", then Data ONTAP will check the qtree and return
        // an error if it contains files or directories.    If "true", then
        // Data ONTAP will not check for contents before deletion.
        private Nullable<bool> ForceField;
        /// <summary>
        /// Irreversible. True skips the contents check and deletes every file. False makes a
        /// non-empty qtree fail instead. Assigning flags ForceSpecified.
        /// </summary>
        [XmlElementAttribute("force")]
        public Nullable<bool> Force {
            get {
                return ForceField;
            }
            set {
                ForceField = value;
                ForceSpecified = true;
            }
        }

        // Name of the qtree to delete.
        //      This field is required.
private string QtreeField;
        /// <summary>
        /// Required. A null name is omitted.
        /// </summary>
        [XmlElementAttribute("qtree")]
        public string Qtree {
            get {
                return QtreeField;
            }
            set {
                QtreeField = value;
            }
        }
    }

    [XmlRootAttribute("results")]
    public partial class QtreeDeleteResult : ApiResult {}
}
