/*
 * Two plain data holders for catalog entries keyed by SysId; CatalogItemDisplay carries the same
 * four fields as CatalogItem plus a DisplayText string for showing an entry.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors
{
    public class CatalogItem
    {
        public string SysId { get; set; }
        public string Name { get; set; }
        public string ShortDescription { get; set; }
        public string Category { get; set; }
    }

    public class CatalogItemDisplay
    {
        public string SysId { get; set; }
        public string DisplayText { get; set; }
        public string Name { get; set; }
        public string ShortDescription { get; set; }
        public string Category { get; set; }
    }
}
