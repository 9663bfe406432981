using System;
using CompatibilityService.Tests;
using RestApi.Tests;

namespace Designer.Tests
{
    /// <summary>
    /// The compatibility service (149) and the REST API, its BaseAddresses:CompatibilityServiceBaseAddress
    /// pointed at the service (the REST API asks it for a saved workflow's parameters).
    /// </summary>
    public sealed class DesignerHosts : IDisposable
    {
        public readonly CompatibilityServiceFixture Compatibility = new CompatibilityServiceFixture();
        public readonly RestApiHost Api;

        public DesignerHosts()
        {
            try { Api = new RestApiHost("--BaseAddresses:CompatibilityServiceBaseAddress=" + Compatibility.ServiceUrl); }
            catch { Compatibility.Dispose(); throw; }
        }

        public void Dispose()
        {
            Api.Dispose();
            Compatibility.Dispose();
        }
    }
}
