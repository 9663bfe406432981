/*
 * Data object for a gpo-restricted-group-applied-info element: strings for group, policy, link
 * type and vserver, a version number gated by VersionSpecified, and two wrapped lists.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Vserver.Gpo
{
	[XmlRoot("gpo-restricted-group-applied-info")]
	public partial class GpoRestrictedGroupAppliedInfo : NaSerializable
	{
		private string GroupNameField;
		private string GroupPolicyNameField;
		private string LinkTypeField;
		/// <summary>
		/// member-of and members both use gpo-user-group as the item name; only the wrapper element
		/// tells them apart when reading.
		/// </summary>
		private string[] MemberOfField;
		private string[] MembersField;
		private Nullable<long> VersionField;
		/// <summary>
		/// Raised by the Version setter; leave it false to keep version out of the XML.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VersionSpecified;
		private string VserverField;
		[XmlElement("group-name")]
		public string GroupName 
		{
			get { return GroupNameField; }
			set { GroupNameField = value; }
		}
		
		[XmlElement("group-policy-name")]
		public string GroupPolicyName 
		{
			get { return GroupPolicyNameField; }
			set { GroupPolicyNameField = value; }
		}
		
		[XmlElement("link-type")]
		public string LinkType 
		{
			get { return LinkTypeField; }
			set { LinkTypeField = value; }
		}
		
		[XmlArray("member-of")]
		[XmlArrayItem("gpo-user-group")]
		public string[] MemberOf 
		{
			get { return MemberOfField; }
			set { MemberOfField = value; }
		}
		
		[XmlArray("members")]
		[XmlArrayItem("gpo-user-group")]
		public string[] Members 
		{
			get { return MembersField; }
			set { MembersField = value; }
		}
		
		[XmlElement("version")]
		public Nullable<long> Version 
		{
			get { return VersionField; }
			// Assigning null still sets VersionSpecified.
			set { VersionField = value; VersionSpecified = true; }
		}
		
		[XmlElement("vserver")]
		public string Vserver 
		{
			get { return VserverField; }
			set { VserverField = value; }
		}
	}
}
