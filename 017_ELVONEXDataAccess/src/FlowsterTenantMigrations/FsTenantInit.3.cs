/*
 * Declares an Entity Framework Core migration tied to InstallerFlowsterTenantContext; its
 * attributes let EF Core tooling discover and order it by id.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using ELVONEX.DataAccess.FlowsterTenantMigrations;

namespace ELVONEX.DataAccess.FlowsterTenantMigrations
{
    [DbContext(typeof(InstallerFlowsterTenantContext))]
    [Migration("20190805054102_FsTenantInit")]
    public partial class FsTenantInit : Migration
    {
        /// <summary>
        /// EF Core creates migrations through a parameterless constructor; this one sets no state.
        /// </summary>
        public FsTenantInit()
        {
        }
    }
}
