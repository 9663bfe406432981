using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace ELVONEX.DataAccess.FlowsterTenantMigrations
{
    [DbContext(typeof(InstallerFlowsterTenantContext))]
    [Migration("20200810141559_FsTenant51")]
    public partial class FsTenant51 : Migration
    {
        
    }
}
