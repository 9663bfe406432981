/*
 * Models the useradmin-group-modify request, which carries a group description and a replacement
 * name, and its empty reply, with the two linked through the NaApi type argument.
 */
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Useradmin
{
	[XmlRoot("useradmin-group-modify")]
	public partial class UseradminGroupModify : NaApi<UseradminGroupModifyResult>
	{
		private string NewGroupNameField;
		/// <summary>
		/// The nested UseradminGroupInfo is written as a child useradmin-group element, and a null
		/// value leaves that element out.
		/// </summary>
		private UseradminGroupInfo UseradminGroupField;
		[XmlElement("new-group-name")]
		public string NewGroupName
		{
			get { return this.NewGroupNameField; }
			set { this.NewGroupNameField = value; }
		}

		[XmlElement("useradmin-group")]
		public UseradminGroupInfo UseradminGroup
		{
			get { return this.UseradminGroupField; }
			set { this.UseradminGroupField = value; }
		}
	}

	[XmlRoot("results")]
	public class UseradminGroupModifyResult : ApiResult
	{
	}
}
