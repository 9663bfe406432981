/*
 * Lets the user pick a global-variable folder, a variable or a variable attribute from a tree that
 * the running application exposes only through reflection, and returns the chosen item's integer
 * id in SelectedValue. The caller sets SelectionType before the user starts selecting. Tree
 * selection then either records an id and enables OK, or, for attributes, fills a combo box whose
 * selection supplies the id. The tree is loaded on construction and again whenever the activity
 * base class raises its refresh-finished event, and the refresh button calls the application's
 * refresh method by reflection.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Linq;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs
{
    /// <summary>
    /// Interaction logic for GlobalVariablesDialog.xaml
    /// </summary>
    public partial class GlobalVariablesDialog : Window
    {
        /// <summary>
        /// Static, so it is shared by every dialog instance and the refresh handler is subscribed
        /// only once per process.
        /// </summary>
        private static bool isInitialized;
        /// <summary>
        /// Id of the chosen folder, variable or attribute, for the caller to read after the dialog
        /// returns true.
        /// </summary>
        public int SelectedValue { get; set; }
        /// <summary>
        /// Decides which kind of tree item can be confirmed.
        /// </summary>
        public GVType SelectionType { get; set; }

        public GlobalVariablesDialog()
        {
            InitializeComponent();
            Activate();
            if(!isInitialized)
            {
                isInitialized = true;
                ActivityLibrary.Classes.RALVIDORActivityBase.GVariableRefreshFinishedCallback += (s, e) => LoadTree();
            }
            LoadTree();

        }

        /// <summary>
        /// If the application type has no GVariablesTree property, or the property is null, the
        /// tree keeps whatever it showed before.
        /// </summary>
        private void LoadTree()
        {
            PropertyInfo pi = Application.Current.GetType().GetProperty("GVariablesTree", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
            if (pi != null)
            {
                var gVariablesTree = pi.GetValue(Application.Current);
                if (gVariablesTree != null)
                {
                    // Binds a new instance of the same collection type, built by passing the
                    // existing collection to its constructor. The dynamic cast lets the assignment
                    // compile without a compile-time reference to that type.
                    treeGlobalVariables.ItemsSource = (dynamic)Activator.CreateInstance(gVariablesTree.GetType(), gVariablesTree);
                }
            }
        }

        private void uiBtnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void uiBtnOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Items are matched by a substring of their runtime type name. For example, with
        /// SelectionType set to CFolder, an item whose type name contains "CFolder" has its
        /// property named "id" (in any letter case) read and unboxed as an int. Any other item
        /// disables OK. First throws if the item has no such property.
        /// </summary>
        private void treeGlobalVariables_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (treeGlobalVariables.SelectedItem != null)
            {
                switch (SelectionType)
                {
                    case GVType.CFolder:
                        if (treeGlobalVariables.SelectedItem.GetType().Name.Contains("CFolder"))
                        {
                            sp_attributes.Visibility = Visibility.Collapsed;
                            object objectValue = treeGlobalVariables.SelectedItem.GetType().GetProperties().First(x => x.Name.ToLower() == "id").GetValue(treeGlobalVariables.SelectedItem);
                            SelectedValue = (int)objectValue;
                            uiBtnOK.IsEnabled = true;
                        }
                        else
                            uiBtnOK.IsEnabled = false;
                        break;
                    case GVType.CVariable:
                        if (treeGlobalVariables.SelectedItem.GetType().Name.Contains("CVariable"))
                        {
                            sp_attributes.Visibility = Visibility.Collapsed;
                            object objectValue = treeGlobalVariables.SelectedItem.GetType().GetProperties().First(x => x.Name.ToLower() == "id").GetValue(treeGlobalVariables.SelectedItem);
                            SelectedValue = (int)objectValue;
                            uiBtnOK.IsEnabled = true;
                        }
                        else
                            uiBtnOK.IsEnabled = false;
                        break;
                    case GVType.VariableAttribute:
                        // For attributes, choosing a variable only fills the combo box, and OK
                        // stays disabled until an attribute is picked there. Clearing ItemsSource
                        // first drops the previous variable's list before the new one is bound.
                        if (treeGlobalVariables.SelectedItem.GetType().Name.Contains("CVariable"))
                        {
                            sp_attributes.Visibility = Visibility.Visible;
                            cb_attributes.ItemsSource = null;
                            object objectValue = treeGlobalVariables.SelectedItem.GetType().GetProperties().First(x => x.Name.ToLower() == "attributes").GetValue(treeGlobalVariables.SelectedItem);
                            cb_attributes.ItemsSource = (dynamic)objectValue;
                            uiBtnOK.IsEnabled = false;
                        }
                        break;
                }
            }
        }

        private void btn_refreshTree_Click(object sender, RoutedEventArgs e)
        {
            // The lookup accepts both instance and static methods, and passing Application.Current
            // suits both cases. If no such method exists, nothing happens.
            MethodInfo mi = Application.Current.GetType().GetMethod("RefreshGlobalVariablesTree", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
            if (mi != null)
            {
                mi.Invoke(Application.Current, null);
            }
        }

        private void cb_attributes_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (cb_attributes.SelectedItem != null)
            {

                // The attribute's own id, not the variable's, becomes the result.
                object id = cb_attributes.SelectedItem.GetType().GetProperties().First(x => x.Name.ToLower() == "id").GetValue(cb_attributes.SelectedItem);
                SelectedValue = (int)id;
                uiBtnOK.IsEnabled = true;
            }
        }
    }
}
