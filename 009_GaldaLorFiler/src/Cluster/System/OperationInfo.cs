using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.System
{
	[XmlRoot("operation-info")]
	public partial class OperationInfo : NaSerializable
	{
		private string ApiNameField;
		private string CommandPathField;
		private string NameField;
		/// <summary>
		/// The name of the ONTAPI API which is associated with this
		/// command. If no ONTAPI API exists for this command, this
		/// element will be empty.
		/// </summary>
		[XmlElement(@"api-name")]
		public string ApiName
		{
			// Check with string.IsNullOrEmpty, because a command with no ONTAPI API sends this
			// element empty.
			get { return this.ApiNameField; }
			set { this.ApiNameField = value; }
		}

		/// <summary>
		/// This is the path from root of command tree to get
		/// operation info of given command tree.
		/// </summary>
		[XmlElement(@"command-path")]
		public string CommandPath
		{
			// Path from the root of the command tree, whereas Name holds only this command's own
			// name.
			get { return this.CommandPathField; }
			set { this.CommandPathField = value; }
		}

		/// <summary>
		/// The name of this command.
		/// </summary>
		[XmlElement(@"name")]
		public string Name
		{
			get { return this.NameField; }
			set { this.NameField = value; }
		}
	}
}
