/*
 * Gives the partial class a public parameterless constructor that does no work of its own.
 */
using RALVIDOR.Flowster.CompatibilityService.BL.Interfaces;

namespace RALVIDOR.Flowster.CompatibilityService.BL.Services
{
    public partial class DocumentationLinksManager : IDocumentationLinksManager
    {
        /// <summary>
        /// The body is empty, so creating an instance runs only field initializers, if there are
        /// any.
        /// </summary>
        public DocumentationLinksManager()
        {
        }
    }
}
