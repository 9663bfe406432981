using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Iscsi
{

    
    /// <summary>
	/// iSCSI service configuration information.
	/// </summary>
	[XmlRoot("iscsi-service-info")]
	public partial class IscsiServiceInfo : NaSerializable
    {
		private string AliasNameField;
		private bool? IsAvailableField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAvailableSpecified;
		private int? LoginTimeoutField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LoginTimeoutSpecified;
		private int? MaxCmdsPerSessionField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxCmdsPerSessionSpecified;
		private int? MaxConnPerSessionField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxConnPerSessionSpecified;
		private int? MaxErrorRecoveryLevelField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxErrorRecoveryLevelSpecified;
		private string NodeNameField;
		private int? RetainTimeoutField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RetainTimeoutSpecified;
		private int? TcpWindowSizeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TcpWindowSizeSpecified;
		private string VserverField;

		/// <summary XmlName="alias-name">
		/// This parameter specifies the alias name for the iSCSI node. Used when
		/// creating the iSCSI service.
		/// <para>Attributes: optional
		/// Added in Ontap 1.1</para></summary>
		[XmlElement("alias-name")]
		public string AliasName {
			// This type carries create inputs (AliasName, NodeName), modify inputs (availability,
			// timeouts, session limits) and the state read back. AliasName is used when the
			// service is created.
			get {
				return AliasNameField ;
			}
			set { 
				AliasNameField = value; 
			} 
		}

		/// <summary XmlName="is-available">
		/// This parameter specifies whether the service is available. When this
		/// parameter is 'false', the service is not available and no connections
		/// are accepted. Used when modifying the iSCSI service.
		/// <para>Attributes: optional
		/// Added in Ontap 1.1</para></summary>
        [XmlElement("is-available")]
        public bool? IsAvailable {
            get { 
                return IsAvailableField; 
            } 
            set { 
                IsAvailableField = value; 
                // When false, the service accepts no connections.
                IsAvailableSpecified = true; 
            }
        }
		/// <summary XmlName="login-timeout">
		/// This parameter specifies the length of time in seconds we wait for an
		/// iSCSI session to be established (one or more iSCSI connections logged in). 
		/// If an iSCSI session is not established within this timeout period we
		/// will abort the connection. Used when modifying the iSCSI service recovery
		/// values. The default is usually 60 seconds.
		/// <para>Attributes: optional
		/// Added in Ontap 1.1</para></summary>
        [XmlElement("login-timeout")]
        public int? LoginTimeout {
            get { 
                return LoginTimeoutField; 
            } 
            set { 
                LoginTimeoutField = value; 
                // Seconds to wait for a session to log in before the connection is aborted,
                // usually 60. RetainTimeout must stay at or below this; for example, with 60 here
                // keep RetainTimeout at 60 or less.
                LoginTimeoutSpecified = true; 
            }
        }
		/// <summary XmlName="max-cmds-per-session">
		/// This parameter specifies the maximum number of outstanding commands per
		/// session that will be supported. This value will be negotiated with the initiator
		/// during login. This is supported for the iSCSI service configuration only
		/// on FAS6280 and 32xx series and newer systems. The default is 32 and other
		/// supported values are 64, 128, and 256 with based on the system model and
		/// capabilities. An error is returned if other values are specified using this
		/// API. Use telnet commands setup and tdlunit to configure values other than
		/// those supported by this API.
		/// <para>Attributes: optional
		/// Added in Ontap 1.19</para></summary>
        [XmlElement("max-cmds-per-session")]
        public int? MaxCmdsPerSession {
            get { 
                return MaxCmdsPerSessionField; 
            } 
            set { 
                MaxCmdsPerSessionField = value; 
                // Only 32, 64, 128 or 256 are accepted, depending on the model, and any other
                // value fails the call. The value is negotiated with the initiator at login.
                MaxCmdsPerSessionSpecified = true; 
            }
        }
		/// <summary XmlName="max-conn-per-session">
		/// This parameter specifies the maximum connections per session that will
		/// be supported. This value will be negotiated with the initiator during login.
		/// This is supported for the iSCSI service configuration only on FAS6280
		/// and 32xx series and newer systems. The default value is 1 and supported
		/// values are 1, 2, 4, 8, 16 with based on the system model and capabilities.
		/// An error is returned if other values are specified using this API. Currently,
		/// connection nodes and error recovery level 2 are not supported.
		/// <para>Attributes: optional
		/// Added in Ontap 1.19</para></summary>
        [XmlElement("max-conn-per-session")]
        public int? MaxConnPerSession {
            get { 
                return MaxConnPerSessionField; 
            } 
            set { 
                MaxConnPerSessionField = value; 
                // Only 1, 2, 4, 8 or 16 are accepted, with a default of 1. The value is negotiated
                // at login.
                MaxConnPerSessionSpecified = true; 
            }
        }
		/// <summary XmlName="max-error-recovery-level">
		/// This parameter specifies the maximum error recovery level that will be
		/// supported. This value will be negotiated with the initiator during login.
		/// This is supported for the iSCSI service configuration only on FAS6280 and
		/// 32xx series and newer systems. The default and only value currently supported
		/// is 0. An error is returned if other values are specified using this API.
		/// Level 1 and Level 2 are not currently supported.
		/// <para>Attributes: optional
		/// Added in Ontap 1.19</para></summary>
        [XmlElement("max-error-recovery-level")]
        public int? MaxErrorRecoveryLevel {
            get { 
                return MaxErrorRecoveryLevelField; 
            } 
            set { 
                MaxErrorRecoveryLevelField = value; 
                // Only 0 is accepted; levels 1 and 2 return an error.
                MaxErrorRecoveryLevelSpecified = true; 
            }
        }
		/// <summary XmlName="node-name">
		/// This parameter specifies the iSCSI node name. This name
		/// is worldwide unique, and must belong to a vendor for which
		/// the appropriate numbering and naming authority is recognized.
		/// Used when creating the iSCSI service.
		/// <para>Attributes: optional
		/// Added in Ontap 1.1</para></summary>
		[XmlElement("node-name")]
		public string NodeName {
			// Must be worldwide unique. Used when the service is created.
			get {
				return NodeNameField ;
			}
			set { 
				NodeNameField = value; 
			} 
		}

		/// <summary XmlName="retain-timeout">
		/// This parameter specifies the length of time in seconds we delay
		/// recovery before reclaiming the session. If an iSCSI connection is lost,
		/// our device as the target may not immediately be aware that a connection
		/// has been lost so we do not immediately try to close the entire session.
		/// We delay for this amount of time because the initiator may reestablish
		/// the connection within this time period, although after the reconnection
		/// happens the work underway on the old connection will need to be restarted
		/// below the iSCSI layer. The iSCSI recovery values are not independent of
		/// each other and this value should not be larger than the login timeout. Used
		/// when modifying the iSCSI service recovery values. The default value is 60
		/// seconds.
		/// <para>Attributes: optional
		/// Added in Ontap 1.1</para></summary>
        [XmlElement("retain-timeout")]
        public int? RetainTimeout {
            get { 
                return RetainTimeoutField; 
            } 
            set { 
                RetainTimeoutField = value; 
                // Seconds to hold a session after a lost connection before reclaiming it, giving
                // the initiator time to reconnect. Defaults to 60 and must not exceed
                // LoginTimeout.
                RetainTimeoutSpecified = true; 
            }
        }
		/// <summary XmlName="tcp-window-size">
		/// This field specifies the size of TCP window for a data connection. <code>tcp-window-size</code>
		/// is supported for the iSCSI service configuration only on FAS3600 and higher systems.
		/// The value can be set in the range from 2048 to 65536 bytes for all supported
		/// systems. The range is determined by the available memory on the system which
		/// may vary by platform and network interface card (NIC) type. Currently, 65536
		/// bytes is supported for FAS3600FAS89xx, and FAS6210-FAS6290 systems. If the
		/// provided value is less than the supported value, 65536 is used as the value.
		/// This field is for optimizing network performance for WAN traffic. Tunability
		/// for this value is currently not supported. The default value is 65535 bytes
		/// (maximum untuned value) for a TCP window.
		/// <para>Attributes: optional
		/// Added in Ontap 8.2</para></summary>
        [XmlElement("tcp-window-size")]
        public int? TcpWindowSize {
            get { 
                return TcpWindowSizeField; 
            } 
            set { 
                TcpWindowSizeField = value; 
                // Size in bytes, in the range 2048 to 65536, with a default of 65535. A value
                // below the supported size is replaced by 65536.
                TcpWindowSizeSpecified = true; 
            }
        }
		/// <summary XmlName="vserver">
		/// This field specifies the name of the vserver where this service
		/// is being created or modified. Used when creating and when modifying
		/// the iSCSI service. Existing vservers can be listed with the <code>vserver-get-iter</code>
		/// command.
		/// <para>Attributes: required vserver-ctx key key-select-1 key-select-2
		/// Added in Ontap 1.1</para></summary>
		[XmlElement("vserver")]
		public string Vserver {
			// Required. It names the vserver the service belongs to and sets the request context.
			get {
				return VserverField ;
			}
			set { 
				VserverField = value; 
			} 
		}

	}

    
    /// <summary>
	/// iSNS configuration information.
	/// </summary>
	[XmlRoot("iscsi-isns-info")]
	public partial class IscsiIsnsInfo : NaSerializable
    {
        private bool? IsIsnsEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsIsnsEnabledSpecified;
        private string IsnsEntityIdField;
        private string IsnsIpAddrField;
        private long? LastSuccessfulUpdateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastSuccessfulUpdateSpecified;
        private long? LastUpdateAttemptField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastUpdateAttemptSpecified;
        private string LastUpdateResultField;
        private string VserverField;

		/// <summary XmlName="is-isns-enabled">
		/// If this parameter is 'true', then iSNS service is enabled.
		/// This is only supported for the iSNS service configuration
		/// on FAS6280 and 32xx series systems. This parameter
		/// is not currently supported for AFF.
		/// </summary>
        [XmlElement("is-isns-enabled")]
        public bool? IsIsnsEnabled {
            get { 
                return IsIsnsEnabledField; 
            } 
            set { 
                IsIsnsEnabledField = value; 
                // Assigning marks the element specified. Every field of this type is limited to
                // FAS6280 and 32xx systems.
                IsIsnsEnabledSpecified = true; 
            }
        }
		/// <summary XmlName="isns-entity-id">
		/// Name of vservers isns server object containing
		/// the isns targets that the SCSI protocol is registered with.
		/// This is only supported for the iSNS service configuration
		/// on FAS6280 and 32xx series systems. This parameter
		/// is not currently supported for AFF.
		/// </summary>
		[XmlElement("isns-entity-id")]
		public string IsnsEntityId {
			get {
				return IsnsEntityIdField ;
			}
			set { 
				IsnsEntityIdField = value; 
			} 
		}

		/// <summary XmlName="isns-ip-addr">
		/// The internet address of this server. Used for information only:
		/// registration is supplied by the additional arguments when initiating
		/// communication.
		/// This is supported for the iSNS service configuration only on FAS6280
		/// and 32xx series systems. This parameter is not currently supported for AFF.
		/// </summary>
		[XmlElement("isns-ip-addr")]
		public string IsnsIpAddr {
			get {
				return IsnsIpAddrField ;
			}
			set { 
				IsnsIpAddrField = value; 
			} 
		}

		/// <summary XmlName="last-successful-update">
		/// Time of the last successful isns-server-update.
		/// This is only supported for the iSNS service configuration
		/// on FAS6280 and 32xx series systems. This parameter
		/// is not currently supported for AFF.
		/// </summary>
        [XmlElement("last-successful-update")]
        public long? LastSuccessfulUpdate {
            // If LastUpdateAttempt is later than this, the most recent update did not succeed, and
            // LastUpdateResult holds its status.
            get { 
                return LastSuccessfulUpdateField; 
            } 
            set { 
                LastSuccessfulUpdateField = value; 
                LastSuccessfulUpdateSpecified = true; 
            }
        }
		/// <summary XmlName="last-update-attempt">
		/// Time of the last attempted isns-server-update operation.
		/// This is only supported for the iSNS service configuration
		/// on FAS6280 and 32xx series systems. This parameter
		/// is not currently supported for AFF.
		/// </summary>
        [XmlElement("last-update-attempt")]
        public long? LastUpdateAttempt {
            get { 
                return LastUpdateAttemptField; 
            } 
            set { 
                LastUpdateAttemptField = value; 
                LastUpdateAttemptSpecified = true; 
            }
        }
		/// <summary XmlName="last-update-result">
		/// Status of the last isns-server-update operation.
		/// This is supported for the iSNS service configuration only on FAS6280
		/// and 32xx series systems. This parameter is not currently supported for AFF.
		/// </summary>
		[XmlElement("last-update-result")]
		public string LastUpdateResult {
			get {
				return LastUpdateResultField ;
			}
			set { 
				LastUpdateResultField = value; 
			} 
		}

		/// <summary XmlName="vserver">
		/// The name of the vserver to configure for this isns client.
		/// This is only supported for the iSNS service configuration
		/// on FAS6280 and 32xx series systems. This parameter
		/// is not currently supported for AFF.
		/// </summary>
		[XmlElement("vserver")]
		public string Vserver {
			get {
				return VserverField ;
			}
			set { 
				VserverField = value; 
			} 
		}

	}
}
