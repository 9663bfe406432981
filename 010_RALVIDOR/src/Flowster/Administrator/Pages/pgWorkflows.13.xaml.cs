/*
 * Declares static state for the workflows page, shared by every instance of it: a permission, a
 * reflected TreeView property, selected items, two expanded-state lists, a checkout message and an
 * update flag.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using RALVIDOR.Flowster.Administrator.Classes;
using System.Windows.Threading;
using System.Reflection;
using MahApps.Metro;
using MahApps.Metro.Controls;

namespace RALVIDOR.Flowster.Administrator.Pages
{
    /// <summary>
    /// Interaction logic for pgWorkflows.xaml
    /// </summary>
    public partial class pgWorkflows : Page
    {

        static AdministrationService.Permission m_permission=null;
        /// <summary>
        /// Looks up TreeView's non-public instance property IsSelectionChangeActive once, when the
        /// type is initialized; GetProperty returns null if no such property exists.
        /// </summary>
        private static readonly System.Reflection.PropertyInfo IsSelectionChangeActiveProperty =
  typeof(TreeView).GetProperty("IsSelectionChangeActive",
    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

        static List<WorkflowTimestampViewModel> selectedItems = new List<WorkflowTimestampViewModel>();

        public static List<ObjectExpandedState> objectStates = new List<ObjectExpandedState>();

        public static List<ObjectExpandedState> objectStatesLoad = new List<ObjectExpandedState>();

        public static string messageCheckout = "";

        /// <summary>
        /// Starts as true, before any page code has run.
        /// </summary>
        static bool isUpdating = true;

        // PermissionRequest stands in pgWorkflows.xaml.cs, beside its event.
    }
}
