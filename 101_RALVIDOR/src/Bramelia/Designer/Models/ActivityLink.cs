/*
 * Pairs a name with a link; ActivityModel looks entries up by exact, case-sensitive Name match and
 * uses their Link as a documentation address.
 */
namespace RALVIDOR.Flowster.Designer.Models
{
    public class ActivityLink
    {
        private string _link;

        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Link
        {
            get { return _link; }
            set { _link = value; }
        }
    }
}
