using GaldaLor.Filer.Vserver.Nameservice;

namespace GaldaLor.Filer.Vserver.Nameservice {
	using System = global::System;

	/// <summary>
	/// Class to use for calling NameserviceDnsStatisticsClear.
	/// It clears the DNS statistics. The Vserver can be the admin Vserver or data
	/// Vserver.							
	/// Any vserver-level privilege (not cluster-level) can use this API.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("nameservice-dns-statistics-clear")]
	public partial class NameserviceDnsStatisticsClear : GaldaLor.NaApi<NameserviceDnsStatisticsClearResult> {
        private string NameServerField;
        private string NodeField;
        private string VserverField;
        /// <summary>
        /// Name of the Name Server for which DNS statistics are cleared.                            <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("name-server")]
        public string NameServer { 
            // Optional. A null string is left out of the request.
            get { return NameServerField; }
            set { NameServerField = value; }
        }


        /// <summary>
        /// Node from which the statistics are collected.  If only statistics for a particular node are to be cleared, specify that node's name for this 
        /// optional parameter.  Use the node-name parameter to specify node name. <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("node")]
        public string Node { 
            // Set this only to restrict the clear to one node. A null value omits the element, so
            // the clear is not limited to a single node.
            get { return NodeField; }
            set { NodeField = value; }
        }


        /// <summary>
        /// The Vserver to clear DNS statistics for. <br/>
        /// <br/>
        /// This callflow element is marked optional! The element will be ignored if it is not specified.<br/>
        /// It has a default value of ""<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("vserver")]
        public string Vserver { 
            // Vserver-level privilege is enough for this call. A null value omits the element, and
            // the documented default then applies.
            get { return VserverField; }
            set { VserverField = value; }
        }

	}
}
