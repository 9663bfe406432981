/*
 * Builds the cifs-local-user-create request for XmlSerializer: five members, each written under
 * the element name in its attribute, with a results reply that adds nothing to GaldaLor.ApiResult.
 * The string members are omitted only when null.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Vserver.Cifs
{
	using System = global::System;
	using System;
	using global::System.Xml.Serialization;
	using global::System.Xml.Schema;
	using global::System.ComponentModel;
	using GaldaLor;
	using GaldaLor.Filer;
	using GaldaLor.Filer.Vserver.Cifs;
	
	
	[System.Xml.Serialization.XmlRootAttribute("cifs-local-user-create")]
	public partial class CifsLocalUserCreate : NaApi<CifsLocalUserCreateResult>
	{
		private string DescriptionField;
		private string FullNameField;
		private global::System.Nullable<bool> IsAccountDisabledField;
		/// <summary>
		/// Controls whether is-account-disabled is written. XmlIgnore hides it from the XML, and it
		/// starts false, so the account state is not sent unless set.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAccountDisabledSpecified;
		private string UserNameField;
		/// <summary>
		/// Held and serialized exactly as assigned; this class applies no hashing, trimming or
		/// checks to it.
		/// </summary>
		private string UserPasswordField;
		
		[System.Xml.Serialization.XmlElementAttribute("description")]
		public string Description
		{
			get
			{
				return this.DescriptionField;
			}
			set
			{
				this.DescriptionField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("full-name")]
		public string FullName
		{
			get
			{
				return this.FullNameField;
			}
			set
			{
				this.FullNameField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("is-account-disabled")]
		public System.Nullable<bool> IsAccountDisabled
		{
			get
			{
				return this.IsAccountDisabledField;
			}
			set
			{
				this.IsAccountDisabledField = value;
				// Assigning false still raises the flag, so the request then carries an explicit
				// false instead of omitting the element.
				this.IsAccountDisabledSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("user-name")]
		public string UserName
		{
			get
			{
				return this.UserNameField;
			}
			set
			{
				this.UserNameField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("user-password")]
		public string UserPassword
		{
			get
			{
				return this.UserPasswordField;
			}
			set
			{
				this.UserPasswordField = value;
			}
		}
	}
	
	[System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class CifsLocalUserCreateResult : GaldaLor.ApiResult
	{
	}
}
#pragma warning restore 1591
