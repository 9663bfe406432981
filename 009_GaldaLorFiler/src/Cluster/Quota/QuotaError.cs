/*
 * Maps one quota-error record with string detail and reason and a nullable numeric errno. Unlike
 * the flagged members elsewhere, errno has no Specified field, so its value alone shows whether it
 * was read.
 */
namespace GaldaLor.Filer.Cluster.Quota
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("quota-error")]
	public partial class QuotaError : NaSerializable
	{
		private string DetailField;
		private long? ErrnoField;
		private string ReasonField;
		[XmlElement("detail")]
		public string Detail
		{
			get
			{
				return this.DetailField;
			}
			set
			{
				this.DetailField = value;
			}
		}
		
		[XmlElement("errno")]
		public long? Errno
		{
			get
			{
				return this.ErrnoField;
			}
			set
			{
				this.ErrnoField = value;
			}
		}
		
		[XmlElement("reason")]
		public string Reason
		{
			get
			{
				return this.ReasonField;
			}
			set
			{
				this.ReasonField = value;
			}
		}
	}
}
