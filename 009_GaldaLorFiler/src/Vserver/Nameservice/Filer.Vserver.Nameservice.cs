namespace GaldaLor.Filer.Vserver.Nameservice
{
	using System = global::System;
	[System.Xml.Serialization.XmlRoot("namservice-nsswitch-config-info")]
	public partial class NamserviceNsswitchConfigInfo : GaldaLor.NaSerializable
	{
		private string NameserviceDatabaseField;
		private string[] NameserviceSourcesField;
		private string VserverNameField;
		///<summary>
		///              Name-service database configured in the SVM.
		///            </summary>
		[System.Xml.Serialization.XmlElement("nameservice-database")]
		public string NameserviceDatabase
		{
			get {
				return this.NameserviceDatabaseField;
			}
			set {
				this.NameserviceDatabaseField = value;
			}
		}
		
		///<summary>
		///              Sources to search in the order configured for the database
		///              in the SVM.
		///            </summary>
		[System.Xml.Serialization.XmlArray("nameservice-sources")]
		[System.Xml.Serialization.XmlArrayItem("nss-source-type")]
		public string[] NameserviceSources
		{
			// Order matters, because sources are searched in the configured order. XmlSerializer
			// keeps array order for the nss-source-type items when writing and reading.
			get {
				return this.NameserviceSourcesField;
			}
			set {
				this.NameserviceSourcesField = value;
			}
		}
		
		///<summary>
		///              SVM name for which the nsswitch configuration applies.
		///            </summary>
		[System.Xml.Serialization.XmlElement("vserver-name")]
		public string VserverName
		{
			get {
				return this.VserverNameField;
			}
			set {
				this.VserverNameField = value;
			}
		}
		
		public NamserviceNsswitchConfigInfo()
		{
		}
	}
}
