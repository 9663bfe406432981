using System.Xml.Serialization;
using System;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Vscan
{
	[XmlRoot("vscan-status-get-iter")]
	public partial class VscanStatusGetIter : NaApi<VscanStatusGetIterResult>
	{
		private VscanStatusInfo DesiredAttributesField;
		private Nullable<long> MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private VscanStatusInfo QueryField;
		private string TagField;
		/// <summary>
		/// The attributes that should be returned.
		/// If this element is not specified, all attributes will
		/// be returned.
		/// </summary>
		[XmlElement(@"desired-attributes")]
		public VscanStatusInfo DesiredAttributes
		{
			// Null asks for every attribute; the fields set here choose which ones come back.
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}

		/// <summary>
		/// The maximum number of records to return in this call.
		/// Default: 20
		/// </summary>
		[XmlElement(@"max-records")]
		public Nullable<long> MaxRecords
		{
			// Assigning, even null, sets MaxRecordsSpecified true, which XmlSerializer reads to
			// decide whether max-records is written; this setter never clears it.
			get { return this.MaxRecordsField; }
			set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
		}

		/// <summary>
		/// A query that specifies which Vscan status information to
		/// be returned.
		/// A query is specified in the form of a "where" clause against
		/// the following columns:
		/// <br />
		///   &lt;li type="description"&gt; <code>node</code> </li>
		/// <br />
		///   &lt;li type="description"&gt; <code>pending</code> </li>
		/// <br />
		///   &lt;li type="description"&gt; <code>pending-quarantine</code> </li>
		/// <br />
		///   &lt;li type="description"&gt; <code>processed</code> </li>
		/// <br />
		///   &lt;li type="description"&gt; <code>quarantined</code> </li>
		/// <br />
		///   &lt;li type="description"&gt; <code>scanner-available-connection-count</code> </li>
		/// <br />
		///   &lt;li type="description"&gt; <code>scanner-name</code> </li>
		/// <br />
		///   &lt;li type="description"&gt; <code>scanner-role</code> </li>
		/// <br />
		///   &lt;li type="description"&gt; <code>scanner-server-disconnected-count</code> </li>
		/// <br />
		///   &lt;li type="description"&gt; <code>skipped</code> </li>
		/// <br />
		///   &lt;li type="description"&gt; <code>skipped-quarantine</code> </li>
		/// </br>
		/// </summary>
		[XmlElement(@"query")]
		public VscanStatusInfo Query
		{
			// Only the columns listed above serve as filters; leave a field unset to not filter on
			// it.
			get { return this.QueryField; }
			set { this.QueryField = value; }
		}

		/// <summary>
		/// Tag from the previous call used to fetch the
		/// next set of vscan-status-info objects. Unless the value of
		/// tag is the word "tag", it should be specified exactly as returned in
		/// the TAG element from the response message of the previous call.
		/// The value "tag" will cause the query to be
		/// restarted from the beginning.
		/// </summary>
		[XmlElement(@"tag")]
		public string Tag
		{
			// Copy NextTag from the previous VscanStatusGetIterResult here unchanged to read the
			// next portion.
			get { return this.TagField; }
			set { this.TagField = value; }
		}
	}
}
