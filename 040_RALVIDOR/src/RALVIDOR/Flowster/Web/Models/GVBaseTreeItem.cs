/*
 * Base node for the GV tree. State is a public field rather than a property, and Icon is virtual
 * so subclasses can fix their image.
 */
namespace RALVIDOR.Flowster.Web.Models
{
    public class GVBaseTreeItem
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsFolder { get; set; }
        public string Text { get; set; }

        public JSAttribute State;

        public virtual string Icon
        {
            get; set;
        }
        
    }
}
