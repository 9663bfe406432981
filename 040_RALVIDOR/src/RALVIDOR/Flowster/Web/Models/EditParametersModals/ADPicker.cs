/*
 * Plain data for two directory picker setups: the standard one names a single location with its
 * display text, while the advanced one holds a list of path entries, each with display text and a
 * default flag.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.Web.Models.EditParametersModals
{
    public class ADPickerStandard
    {
        public int Id { get; set; }
        public string ObjectType { get; set; }
        public string LocationDisplayName { get; set; }
        public string Location { get; set; }
    }

    public class AdvancedAdPickerItem
    {
        public string DisplayValue { get; set; }
        public string DomainPath { get; set; }
        public bool IsDefault { get; set; }

    }

    public class AdvancedAdPicker
    {
        public int Id { get; set; }
        public string ObjectType { get; set; }
        public List<AdvancedAdPickerItem> Items { get; set; }
    }
}
