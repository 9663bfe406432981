/*
 * Top-level property sheet for one activity: identity and type name, optional custom design HTML,
 * a flag for the new implementation, and its parameter Categories.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.WebDesigner
{
    public class ActivityProperties
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public string FullAssemblyName { get; set; }
        public bool IsNewActivityImplementation { get; set; }
        public string CustomDesignHtml { get; set; }
        public List<ActivityCategoryProperties> Categories { get; set; }
    }
}
