/*
 * Builds the fcport-set-online request, whose only parameter is the adapter name, and pairs it
 * with a results type that has no members of its own. The name is written unchanged, with no
 * validation, and a null name leaves the adapter-name element out.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Fcport {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("fcport-set-online", Namespace="", IsNullable=false)]
    public partial class FcportSetOnline : NaApi<FcportSetOnlineResult> {
        private string AdapterNameField;
        [System.Xml.Serialization.XmlElement("adapter-name", typeof(string))]
        public string AdapterName
        {
            get { return AdapterNameField; }
            set { AdapterNameField = value; }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public class FcportSetOnlineResult : ApiResult {
    }
}
