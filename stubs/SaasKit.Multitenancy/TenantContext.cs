// Stand-in for SaasKit.Multitenancy's TenantContext<TTenant>: the tenant resolved for a request.
using System;
using System.Collections.Generic;

namespace SaasKit.Multitenancy
{
    public class TenantContext<TTenant> : IDisposable
    {
        public TenantContext(TTenant tenant)
        {
            Tenant = tenant;
            Properties = new Dictionary<string, object>();
        }

        public TTenant Tenant { get; private set; }

        public IDictionary<string, object> Properties { get; private set; }

        public void Dispose()
        {
            (Tenant as IDisposable)?.Dispose();
        }
    }
}
