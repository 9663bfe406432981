// Stand-in for the MultiComboBox control: a combo box whose choices are a set. Choosing an item in
// the drop-down adds it to SelectedItems, or removes it when it is already there; the box shows
// the chosen items joined by commas.
using System.Collections;
using System.Linq;
using System.Windows.Controls;

namespace CustomControls
{
    public class MultiComboBox : ComboBox
    {
        private IList selectedItems = new ArrayList();

        public MultiComboBox()
        {
            IsEditable = true;
            IsReadOnly = true;
        }

        public IList SelectedItems
        {
            get { return selectedItems; }
            set
            {
                selectedItems = value ?? new ArrayList();
                ShowSelection();
            }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (SelectedItem == null) return;
            if (selectedItems.Contains(SelectedItem))
                selectedItems.Remove(SelectedItem);
            else
                selectedItems.Add(SelectedItem);
            ShowSelection();
        }

        private void ShowSelection()
        {
            Text = string.Join(", ", selectedItems.Cast<object>());
        }
    }
}
