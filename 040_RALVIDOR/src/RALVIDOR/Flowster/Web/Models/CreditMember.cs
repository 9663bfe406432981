/*
 * Describes one credited entry: its name, home page and license text.
 */
namespace RALVIDOR.Flowster.Web.Models
{
    public class CreditMember
    {
        public string Name { get; set; }
        public string HomePage { get; set; }
        public string LicenseContent { get; set; }
    }
}
