using GaldaLor.Filer.Vserver.Fcp;

namespace GaldaLor.Filer.Vserver.Fcp {
	using System = global::System;

	/// <summary>
	/// Construct an instance of this class to use as an input object to FcpAdapterInitiatorGetIter.
	/// The fcp-adapter-initiators-info is used to display the list of active initiators connected
	/// to an fcp adapter. This is a deprecated structure.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("fcp-adapter-initiators-info")]
	public partial class FcpAdapterInitiatorsInfo : GaldaLor.NaSerializable {
        private string AdapterField;
        private Filer.Vserver.Fcp.FcpConnectedInitiatorInfo[] FcpConnectedInitiatorsField;
        private string VserverField;
        /// <summary>
        /// FCP adapter name<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("adapter")]
        public string Adapter { 
            // Part of a deprecated structure. The adapter name is kept as a plain string.
            get { return AdapterField; }
            set { AdapterField = value; }
        }


        /// <summary>
        /// List of active initiators<br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
		[System.Xml.Serialization.XmlArrayItem("fcp-connected-initiator-info")]
		[System.Xml.Serialization.XmlArray("fcp-connected-initiators")]
        public Filer.Vserver.Fcp.FcpConnectedInitiatorInfo[] FcpConnectedInitiators { 
            // The active initiators on this adapter. The element is optional, so this may be null
            // rather than empty.
            get { return FcpConnectedInitiatorsField; }
            set { FcpConnectedInitiatorsField = value; }
        }


        /// <summary>
        /// Vserver name<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("vserver")]
        public string Vserver { 
            // The Vserver name as a plain string. It is not validated here.
            get { return VserverField; }
            set { VserverField = value; }
        }

	}
}
