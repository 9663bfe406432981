using ELVONEX.DataAccess;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
namespace ELVONEX.DataAccess.FlowsterTenantMigrations
{
    [DbContext(typeof(InstallerFlowsterTenantContext))]
    [Migration("20210323072630_FsTenant52_2")]
    public partial class FsTenant52_2 : Migration
    {
        public FsTenant52_2()
        {
        }
    }
}
