using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.SecurityKeyManager
{
/// <summary>
/// Configures boot options for a key manager.
///Key manager boot options are:
///key-manager-boot-address,
///key-manager-boot-address6,key-manager-boot-gateway,
///key-manager-boot-gateway6,key-manager-boot-interface,key-manager-boot-netmask,
///key-manager-boot-port,key-manager-boot-prefixlen.
///The purpose of these boot options is
///to provide key manager connectivity
///between the boot and runtime environment.
/// </summary>
[XmlRoot("security-key-manager-setup")]
public class SecurityKeyManagerSetup : NaApi<SecurityKeyManagerSetupResult> {

/// <summary>
/// <p>IPv4 address of node's remote key manager.</p>        ///Attributes: optional-input, non-required, modifiable<br>/// </summary>
[XmlElement("key-manager-boot-address")]
public string KeyManagerBootAddress {
    // The IPv4 settings are this address, the gateway and the netmask. The IPv6 settings are the
    // V6 address, the V6 gateway and the prefix length. Fill the set that matches the boot
    // interface.
    get {
        return this.KeyManagerBootAddressField;
    }
    set {
        this.KeyManagerBootAddressField = value;
    }
  }
      string KeyManagerBootAddressField;

/// <summary>
/// <p>IPv6 address of node's key manager when bootup
/// interface is IPv6 configured interface.</p>        ///Attributes: optional-input, non-required, modifiable<br>/// </summary>
[XmlElement("key-manager-boot-addressV6")]
public string KeyManagerBootAddressV6 {
    // The element name uses a "V6" suffix and is matched exactly, so changing the attribute text
    // changes what the cluster receives.
    get {
        return this.KeyManagerBootAddressV6Field;
    }
    set {
        this.KeyManagerBootAddressV6Field = value;
    }
  }
      string KeyManagerBootAddressV6Field;

/// <summary>
/// <p>IPv4 address of node's gateway.</p>        ///Attributes: optional-input, non-required, modifiable<br>/// </summary>
[XmlElement("key-manager-boot-gateway")]
public string KeyManagerBootGateway {
    get {
        return this.KeyManagerBootGatewayField;
    }
    set {
        this.KeyManagerBootGatewayField = value;
    }
  }
      string KeyManagerBootGatewayField;

/// <summary>
/// <p>IPv6 address of node's gateway with key manager.</p>        ///Attributes: optional-input, non-required, modifiable<br>/// </summary>
[XmlElement("key-manager-boot-gatewayV6")]
public string KeyManagerBootGatewayV6 {
    get {
        return this.KeyManagerBootGatewayV6Field;
    }
    set {
        this.KeyManagerBootGatewayV6Field = value;
    }
  }
      string KeyManagerBootGatewayV6Field;

/// <summary>
/// <p>Name of the node's key manager's network interface.</p>        ///Attributes: optional-input, non-required, modifiable<br>/// </summary>
[XmlElement("key-manager-boot-interface")]
public string KeyManagerBootInterface {
    get {
        return this.KeyManagerBootInterfaceField;
    }
    set {
        this.KeyManagerBootInterfaceField = value;
    }
  }
      string KeyManagerBootInterfaceField;

/// <summary>
/// <p>IPv4 subnet mask of node's key manager.</p>        ///Attributes: optional-input, non-required, modifiable<br>/// </summary>
[XmlElement("key-manager-boot-netmask")]
public string KeyManagerBootNetmask {
    get {
        return this.KeyManagerBootNetmaskField;
    }
    set {
        this.KeyManagerBootNetmaskField = value;
    }
  }
      string KeyManagerBootNetmaskField;

/// <summary>
/// <p>Port number of node's key manager's interface.</p>        ///Attributes: optional-input, non-required, modifiable<br>/// </summary>
[XmlElement("key-manager-boot-port")]
public long? KeyManagerBootPort {
    // Port and prefix length are the only numeric settings. Both are nullable longs with a
    // specified flag that is set on every assignment, null included.
    get {
        return this.KeyManagerBootPortField;
    }
    set {
        this.KeyManagerBootPortField = value;
        this.KeyManagerBootPortSpecified = true;
    }
  }
      bool KeyManagerBootPortSpecified;
long? KeyManagerBootPortField;

/// <summary>
/// <p>Key prefix length for node's key manager interface. 
/// Applies only when bootup interface is IPv6 configured interface
/// and setting up boot options for IPv6.</p>        ///Attributes: optional-input, non-required, modifiable<br>/// </summary>
[XmlElement("key-manager-boot-prefixlen")]
public long? KeyManagerBootPrefixlen {
    // This applies only when the boot interface is configured for IPv6. For IPv4 the netmask
    // serves this role.
    get {
        return this.KeyManagerBootPrefixlenField;
    }
    set {
        this.KeyManagerBootPrefixlenField = value;
        this.KeyManagerBootPrefixlenSpecified = true;
    }
  }
      bool KeyManagerBootPrefixlenSpecified;
long? KeyManagerBootPrefixlenField;

/// <summary>
/// <p>Name of node to modify.</p>        ///Attributes: optional-input, non-required, modifiable<br>/// </summary>
[XmlElement("node")]
public string Node {
    // This names the node whose boot options change. It is optional in the request.
    get {
        return this.NodeField;
    }
    set {
        this.NodeField = value;
    }
  }
      string NodeField;

}

///<summary>
/// Result structure for security-key-manager-setup API
///</summary>
/// <status>COMMITTED</status>
/// <consumers>server, zapi </consumers>
/// <version>8.1.0.1</version>
[XmlRoot("results")]
public class SecurityKeyManagerSetupResult : ApiResult {
}
}
