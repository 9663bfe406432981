/*
 * Registers this migration with EF Core under the id in its Migration attribute, tying it to
 * InstallerFlowsterTenantContext so the migrator can find and order it among that context's
 * migrations.
 */
#nullable enable
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations.Operations.Builders;

namespace ELVONEX.DataAccess.FlowsterTenantMigrations
{
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Metadata;
    using Microsoft.EntityFrameworkCore.Migrations;

    [DbContext(typeof(InstallerFlowsterTenantContext))]
    [Migration("20230526164700_FsTenant_540")]
    public partial class FsTenant_540 : Migration
    {
        /// <summary>
        /// Empty public parameterless constructor, which EF Core uses to create the migration when
        /// applying it.
        /// </summary>
        public FsTenant_540()
        {
        }
    }
}
#nullable disable
