using GaldaLor.Filer.Vserver.Fpolicy;

namespace GaldaLor.Filer.Vserver.Fpolicy {
	using System = global::System;

	/// <summary>
	/// Class to use for calling FpolicyPolicyExternalEngineDelete.
	/// Delete an external fpolicy engine.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("fpolicy-policy-external-engine-delete")]
	public partial class FpolicyPolicyExternalEngineDelete : GaldaLor.NaApi<FpolicyPolicyExternalEngineDeleteResult> {
        private string EngineNameField;
        /// <summary>
        /// The name of the external engine
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("engine-name")]
        public string EngineName { 
            // The name of the external engine to delete. It is marked optional, and a null value
            // leaves the element out of the request.
            get { return EngineNameField; }
            set { EngineNameField = value; }
        }

	}
}
