using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Designer.Classes
{
    public class ControlSpecificCustomAutomationPeer : ItemsControlAutomationPeer
    {
        // Constructor.
        public ControlSpecificCustomAutomationPeer(ItemsControl owner)
            : base(owner)
        {
        }

        // Must override this method; otherwise things will not work correctly.
        protected override string GetNameCore()
        {
            return "";
        }

        // Must override this method; otherwise nothing will be returned from the item
        // container generator; it looks like the peers are children of items control peer.
        protected override ItemAutomationPeer CreateItemAutomationPeer(object item)
        {
            return new CustomDummyItemAutomationPeer(item, this);
        }
    }
}
