using System.Windows.Automation.Peers;

namespace RALVIDOR.Flowster.Designer.Classes
{
    /// <summary>
    /// The peer for Item does not have anything interesting
    /// </summary>
    public class CustomDummyItemAutomationPeer : ItemAutomationPeer
    {
        // This is the constructor that must be present and called.
        public CustomDummyItemAutomationPeer(object item, ItemsControlAutomationPeer itemsControlAutomationPeer)
            : base(item, itemsControlAutomationPeer)
        {
        }

        // All of these must be overriden and defined; otherwise nothing works at all.
        protected override string GetNameCore()
        {
            return Item == null ? "" : Item.ToString() ?? "";
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Text;
        }

        protected override string GetClassNameCore()
        {
            return "Dummy";
        }
    }
}
