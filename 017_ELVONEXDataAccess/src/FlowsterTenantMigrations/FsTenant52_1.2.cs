/*
 * Declares an Entity Framework Core migration class whose parameterless constructor does nothing
 * beyond calling the base constructor.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;

namespace ELVONEX.DataAccess.FlowsterTenantMigrations
{
    public partial class FsTenant52_1 : Migration
    {
        public FsTenant52_1()
            : base()
        {

        }
    }
}
