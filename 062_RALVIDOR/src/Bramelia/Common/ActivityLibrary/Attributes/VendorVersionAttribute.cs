using System;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Attributes
{
    public class VendorVersionAttribute : Attribute
    {
        /// <summary>
        /// Vendor name and version. I.e F5 v12 or Palo Alto v8.1, 9, or 7.0
        /// </summary>
        public VendorVersionAttribute(string vendorVersion)
        {
            VendorVersion = vendorVersion;
        }

        public string VendorVersion { get; set; }
    }
}
