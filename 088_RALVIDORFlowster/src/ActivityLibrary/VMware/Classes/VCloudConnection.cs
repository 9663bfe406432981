/*
 * Holds a vCloud host URL, credentials and a certificate location as settable properties.
 */
using System;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Classes
{
    public class VCloudConnection
    {
        public String HostUrl { get; set; }
        public String Username { get; set; }
        public String Password { get; set; }

        public String CertLocation { get; set; }

    }
}
