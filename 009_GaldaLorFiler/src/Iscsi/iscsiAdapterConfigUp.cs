/*
 * Sends the iscsi-adapter-config-up request with one iscsi-adapter string naming the adapter,
 * written unchanged or omitted when null. The reply maps to a results type with no members of its
 * own.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Iscsi {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("iscsi-adapter-config-up", Namespace="", IsNullable=false)]
    public partial class IscsiAdapterConfigUp : NaApi<IscsiAdapterConfigUpResult> {
        private string IscsiAdapterField;
        [System.Xml.Serialization.XmlElement("iscsi-adapter", typeof(string))]
        public string IscsiAdapter
        {
            get { return IscsiAdapterField; }
            set { IscsiAdapterField = value; }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public class IscsiAdapterConfigUpResult : ApiResult {
    }
}
