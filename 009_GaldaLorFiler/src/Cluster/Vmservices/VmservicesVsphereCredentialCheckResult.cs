/*
 * Reply to vmservices-vsphere-credential-check, carrying one nullable flag for whether the
 * credentials were correct.
 */
using System.Xml.Serialization;
using System;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Vmservices
{
	[XmlRoot("results")]
	public partial class VmservicesVsphereCredentialCheckResult : ApiResult
	{
		private Nullable<bool> AreCredentialsCorrectField;
		/// <summary>
		/// Not written as an element itself; XmlSerializer's Specified convention uses it to decide
		/// whether are-credentials-correct is emitted.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AreCredentialsCorrectSpecified;
		/// <summary>
		/// True if the credentials are correct.
		/// </summary>
		[XmlElement(@"are-credentials-correct")]
		public Nullable<bool> AreCredentialsCorrect
		{
			get { return this.AreCredentialsCorrectField; }
			// Any assignment, even null, marks the value as specified.
			set { this.AreCredentialsCorrectField = value; this.AreCredentialsCorrectSpecified = true; }
		}
	}
}
