/*
 * Extends the partial EF Core context with four entity sets, so info elements, their rights and
 * translations, and OpenIdconfigure rows are queried and saved through one context.
 */
using Microsoft.EntityFrameworkCore;

using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Contexts
{
    public partial class FlowsterContext : DbContext
    {
        /// <summary>
        /// Each set is virtual, so a derived context can override it.
        /// </summary>
        public virtual DbSet<InfoElement> InfoElement { get; set; }
        public virtual DbSet<InfoElementRights> InfoElementRights { get; set; }
        public virtual DbSet<InfoElementTranslations> InfoElementTranslations { get; set; }
        public virtual DbSet<OpenIdconfigure> OpenIdconfigure { get; set; }
    }
}
