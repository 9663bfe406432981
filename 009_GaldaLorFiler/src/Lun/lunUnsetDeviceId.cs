/*
 * Sends the lun-unset-device-id request carrying only the LUN path, written unchanged or omitted
 * when null. The reply maps to a results type with no members of its own.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("lun-unset-device-id", Namespace="", IsNullable=false)]
    public partial class LunUnsetDeviceId : NaApi<LunUnsetDeviceIdResult> {
        private string PathField;
        [System.Xml.Serialization.XmlElement("path", typeof(string))]
        public string Path
        {
            get { return PathField; }
            set { PathField = value; }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public class LunUnsetDeviceIdResult : ApiResult {
    }
}
