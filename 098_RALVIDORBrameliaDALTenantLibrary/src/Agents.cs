/*
 * Entity row for an agent with a name, endpoint and optional numeric type, linked to tenants
 * through MappingTenantAgent join rows.
 */
using System;
using System.Collections.Generic;

#nullable disable

namespace RALVIDOR.Flowster.DAL.TenantLibrary.Database
{
    public class Agents
    {
        public Agents()
        {
            // Starts the link collection empty, so callers can add to it without a null check.
            MappingTenantAgent = new HashSet<MappingTenantAgent>();
        }

        public int Id { get; set; }
        public string AgentName { get; set; }
        public string Endpoint { get; set; }
        public int? Type { get; set; }

        public ICollection<MappingTenantAgent> MappingTenantAgent { get; set; }
    }
}
