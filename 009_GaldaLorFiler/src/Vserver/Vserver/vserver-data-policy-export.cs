using System;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Vserver.Vserver
{
	///
	/// <summary>
	/// Obtains data policy details
	///
	/// A policy set can contain multiple policies. A given policy can be
	/// thought of as a bit expression. There are four variables used in
	/// these expressions, VsAdmin, VsAccess, PortSet and LifUse.
	/// VsAdmin represents administrative access, VsAccess represnets
	/// data access, PortSet represents the portset assocated with the
	/// lif, and LifUse idenfifies the use of the lif (data, mgmt, intercluster).
	///
	/// The expression string is composed of variables as defined previously,
	/// 2 operators (&, and |) and 2 delimiters [ and ]. All elements in the
	/// expression are surrounded by delimiters. The &, |, [ and ] characters
	/// are not allowed in volume, portset and svm names.
	/// </summary>
	///
	[XmlRoot("vserver-data-policy-export")]
	public class VserverDataPolicyExport : NaApi<VserverDataPolicyExportResult>
	{
	}
	
	[XmlRoot("results")]
	public partial class VserverDataPolicyExportResult : ApiResult
	{
		private String DataPolicyExpressionField;
		/// <summary>
		/// Expression built from VsAdmin, VsAccess, PortSet and LifUse joined by &amp; or | inside
		/// [ and ]. Names cannot contain these four characters, so the string can be tokenized on
		/// them.
		/// </summary>
		[XmlElement("data-policy-expression")]
		public String DataPolicyExpression
		{
			get { return DataPolicyExpressionField; }
			set { DataPolicyExpressionField = value; }
		}
	}
}
