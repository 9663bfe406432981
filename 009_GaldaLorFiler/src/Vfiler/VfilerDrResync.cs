/*
 * Gathers the vfiler-dr-resync request: a remote vfiler location, plain and encrypted
 * authentication info, an optional alternate source/destination host pair, and two booleans. The
 * object-typed members become nested child elements. Only use-secure-command-channel has a
 * Specified flag; is-synchronous has none.
 */
namespace GaldaLor.Filer.Vfiler {
	using global::System;
	using global::System.Xml.Serialization;

	[XmlRoot("vfiler-dr-resync")]
	public partial class VfilerDrResync : NaApi<VfilerDrResyncResult> {
		private HostnamePair AlternateSrcDstField;
		private Nullable<bool> IsSynchronousField;
		/// <summary>
		/// Each object-typed member is left out of the XML while it is null.
		/// </summary>
		private AuthenticationInfo RemoteAuthenticationInfoField;
		private EncryptedAuthenticationInfo RemoteEncryptedAuthenticationInfoField;
		private VfilerLocation RemoteVfilerLocationField;
		private Nullable<bool> UseSecureCommandChannelField;
		/// <summary>
		/// Any UseSecureCommandChannel assignment sets this true, and the setter never clears it.
		/// To omit the element again, the flag must be reset by hand.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseSecureCommandChannelSpecified;
		[XmlElement("alternate-src-dst")]
		public HostnamePair AlternateSrcDst {
			get { return AlternateSrcDstField; }
			set { AlternateSrcDstField = value; }
		}

		[XmlElement("is-synchronous")]
		public Nullable<bool> IsSynchronous {
			get { return IsSynchronousField; }
			set { IsSynchronousField = value; }
		}

		[XmlElement("remote-authentication-info")]
		public AuthenticationInfo RemoteAuthenticationInfo {
			get { return RemoteAuthenticationInfoField; }
			set { RemoteAuthenticationInfoField = value; }
		}

		[XmlElement("remote-encrypted-authentication-info")]
		public EncryptedAuthenticationInfo RemoteEncryptedAuthenticationInfo {
			get { return RemoteEncryptedAuthenticationInfoField; }
			set { RemoteEncryptedAuthenticationInfoField = value; }
		}

		[XmlElement("remote-vfiler-location")]
		public VfilerLocation RemoteVfilerLocation {
			get { return RemoteVfilerLocationField; }
			set { RemoteVfilerLocationField = value; }
		}

		[XmlElement("use-secure-command-channel")]
		public Nullable<bool> UseSecureCommandChannel {
			get { return UseSecureCommandChannelField; }
			set {
				UseSecureCommandChannelField = value;
				UseSecureCommandChannelSpecified = true;
			}
		}
	}

	[XmlRoot("results")]
	public class VfilerDrResyncResult : ApiResult {
	}
}
