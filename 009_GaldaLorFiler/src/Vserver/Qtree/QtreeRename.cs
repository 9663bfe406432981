/*
 * Request qtree-rename carrying the current qtree string and the new qtree name. Both are plain
 * strings that are left out when null, and the result type adds no members.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Qtree
{
	[XmlRoot("qtree-rename")]
	public partial class QtreeRename : NaApi<QtreeRenameResult>
	{
		private string NewQtreeNameField;
		private string QtreeField;
		[XmlElement("new-qtree-name")]
		public string NewQtreeName
		{
			get { return NewQtreeNameField; }
			set { NewQtreeNameField = value; }
		}

		[XmlElement("qtree")]
		public string Qtree
		{
			get { return QtreeField; }
			set { QtreeField = value; }
		}
	}

	[XmlRoot("results")]
	public class QtreeRenameResult : ApiResult
	{
	}
}
