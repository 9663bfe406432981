/*
 * Shows a test result using whichever of three write-only properties the caller sets: plain text,
 * a copy of a grid, or a list in a combo box. Each property reveals its own control.
 */
using RALVIDOR.Flowster.Administrator.Classes;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgRunTest.xaml
    /// </summary>
    public partial class dlgRunTest
    {
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
        }

        public dlgRunTest()
        {
            InitializeComponent();
        }

        public string EditTextContent {
            set
            {
                txtResult.Visibility = Visibility.Visible;
                txtResult.Text = value;
            }
        }

        public DataGrid EditGridContent
        {
            set
            {
                txtGrid.Visibility = Visibility.Visible;
                // Copies only the headers: each new text column binds to the property named by the
                // source column's header, so headers must be strings naming a property of the
                // items.
                foreach (DataGridColumn col in value.Columns)
                {
                    DataGridTextColumn dlittc = new DataGridTextColumn();
                    dlittc.Header = col.Header;
                    dlittc.Binding = new Binding((string)col.Header);
                    txtGrid.Columns.Add(dlittc);
                }
                // Rows are added one by one to Items rather than through ItemsSource, so this grid
                // gets its own item collection holding the same objects.
                foreach (object o in value.Items)
                {
                    txtGrid.Items.Add(o);
                }

            }
        }
        public List<string> EditComboContent
        {
            set
            {
                comboResult.Visibility = Visibility.Visible;
                comboResult.ItemsSource = value;
            }
        }
    }
}
