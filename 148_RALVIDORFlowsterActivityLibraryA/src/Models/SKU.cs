using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Models
{
    /// <summary>
    /// A licence product (SKU) of the licence file: its display name, string id and GUID, with the
    /// service plans it includes.
    /// </summary>
    public class SKU
    {
        public string Name { get; set; } = string.Empty;
        public string StringId { get; set; } = string.Empty;
        public Guid Guid { get; set; }
        public List<ServicePlan> ServicePlans { get; set; } = new List<ServicePlan>();
    }

    /// <summary>
    /// A service plan of a SKU: its name, friendly name and GUID.
    /// </summary>
    public class ServicePlan
    {
        public string Name { get; set; } = string.Empty;
        public string FriendlyName { get; set; } = string.Empty;
        public Guid Guid { get; set; }
    }
}
