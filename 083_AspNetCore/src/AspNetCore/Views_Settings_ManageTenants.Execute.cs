// The page body of Settings/ManageTenants (its generated ExecuteAsync is missing; only the field
// sections survive): the new-tenant form built from those sections.
#pragma warning disable 1591
namespace AspNetCore
{
    public partial class Views_Settings_ManageTenants
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("<div id=\"manageTenants\" class=\"box\">\r\n<form id=\"newTenantForm\">\r\n");
            await RenderNewTenantAccountFieldsAsync();
            await RenderNewTenantConnectionFieldsAsync();
            await RenderNewTenantDomainFieldsAsync();
            WriteLiteral("</form>\r\n</div>\r\n");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
