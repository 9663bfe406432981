/*
 * Maps a capability-info XML element to an object that XmlSerializer can read and write. The
 * object-name child becomes ObjectName, and the operation-list wrapper with its operation-info
 * children becomes the OperationList array. Both properties only store and return their backing
 * fields, with no checks.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using GaldaLor;
using GaldaLor.Filer;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Fpolicy;
using GaldaLor.Filer.Lun;
using GaldaLor.Filer.Net;
using GaldaLor.Filer.Nfs;
using GaldaLor.Filer.Perf;
using GaldaLor.Filer.Qtree;
using GaldaLor.Filer.Quota;
using GaldaLor.Filer.Snaplock;
using GaldaLor.Filer.Snapmirror;
using GaldaLor.Filer.Snapshot;
using GaldaLor.Filer.System;
using GaldaLor.Filer.Vfiler;
using GaldaLor.Filer.Volume;
using GaldaLor.Filer.Vserver;

namespace GaldaLor.Filer.Vserver.System {
    [XmlRoot("capability-info")]
    public partial class CapabilityInfo : NaSerializable {
        private string ObjectNameField;
        private OperationInfo[] OperationListField;
        [XmlElement("object-name")]
        public string ObjectName {
            get {
                return ObjectNameField;
            }
            set {
                ObjectNameField = value;
            }
        }
        /// <summary>
        /// When OperationList is null the serializer writes no operation-list element at all. An
        /// empty array writes the wrapper with no children, so null and empty stay distinct.
        /// </summary>
        [XmlArray("operation-list")]
        [XmlArrayItem("operation-info")]
        public OperationInfo[] OperationList {
            get {
                return OperationListField;
            }
            set {
                OperationListField = value;
            }
        }
    }
}
