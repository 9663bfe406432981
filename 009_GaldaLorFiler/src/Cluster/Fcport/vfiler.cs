//This file was automatically generated from ZAPI XML.
//Changes to this file may cause incorrect behavior and will be lost if the code is regenerated.

#pragma warning disable 108 // new keyword hiding

using System.Xml.Serialization;
using System.Xml.Schema;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Fcport
{
    using System = global::System;

    [XmlRoot("fcport-get-link-state")]
    public partial class FcportGetLinkState : NaApi<FcportGetLinkStateResult>
    {
        /// <summary>
        /// Maps a link-state request for one named adapter on one node, and its reply, to XML. Both
        /// request fields are strings, so a null one is left out. The reply repeats adapter-name
        /// and lists LinkStateInfo items under adapter-link-state.
        /// </summary>
        private string AdapterNameField;
        private string NodeNameField;
        
        [XmlElement("adapter-name")]
        public string AdapterName
        {
            get { return this.AdapterNameField; }
            set { this.AdapterNameField = value; }
        }
        
        [XmlElement("node-name")]
        public string NodeName
        {
            get { return this.NodeNameField; }
            set { this.NodeNameField = value; }
        }
    }

    [XmlRoot("results")]
    public partial class FcportGetLinkStateResult : ApiResult
    {
        /// <summary>
        /// Each link-state-info child becomes one array entry, in document order. If the
        /// adapter-link-state wrapper is absent, the array stays null rather than empty.
        /// </summary>
        private LinkStateInfo[] AdapterLinkStateField;
        private string AdapterNameField;
        
        [XmlArrayItem("link-state-info")]
        [XmlArray("adapter-link-state")]
        public LinkStateInfo[] AdapterLinkState
        {
            get { return this.AdapterLinkStateField; }
            set { this.AdapterLinkStateField = value; }
        }
        
        [XmlElement("adapter-name")]
        public string AdapterName
        {
            get { return this.AdapterNameField; }
            set { this.AdapterNameField = value; }
        }
    }
}
