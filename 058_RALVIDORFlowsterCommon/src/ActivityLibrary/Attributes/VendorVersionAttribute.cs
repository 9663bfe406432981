/*
 * Attribute that carries a vendor version string, which the constructor stores in VendorVersion.
 */
using System;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Attributes
{
    public class VendorVersionAttribute : Attribute 
    {
        public VendorVersionAttribute(string vendorVersion)
        {
            this.VendorVersion = vendorVersion;
        }

        public string VendorVersion { get; set; }       
        
    }
}
