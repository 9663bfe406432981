/*
 * Extends the shared object selector settings with what an Active Directory source needs: an array
 * of directory paths, a filter string and two property-name strings.
 */
using RALVIDOR.Flowster.Web.Resources;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace RALVIDOR.Flowster.Web.Models.EditParametersModals
{
    public class ADObjectSelectorModal : ObjectSelectorBaseVM
    {
        public string[] LDAP { get; set; }
        public string ADFilter { get; set; }
        public string ADProperty { get; set; }
        public string DisplayADProperty { get; set; }
    }
}
