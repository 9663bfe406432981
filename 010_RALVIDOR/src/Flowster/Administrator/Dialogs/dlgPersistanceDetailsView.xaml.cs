/*
 * Lists the persistence log entries recorded for one workflow GUID, fetching them when the window
 * loads, or shows an info label when there are none.
 */
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgPersistanceDetailsView.xaml
    /// </summary>
    public partial class dlgPersistanceDetailsView : MetroWindow
    {
        private string WFGUID = "";
        public dlgPersistanceDetailsView(string wfGUID)
        {
            InitializeComponent();
            WFGUID = wfGUID;
        }

        private void btnClntOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void btnClntCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            // Each entry becomes a row with start and end in local time, the end left null while
            // it is missing, the duration in whole seconds rounded up, and the user as
            // Domain\Identifier. For example, a run lasting 5.3 seconds shows 6, and a run with no
            // end shows 0.
            var logs = ServiceInterface.GetPersistanceLogsByWFGUID(WFGUID).Select(a => new {
                Start = a.StartExecution.Value.ToLocalTime(),
                EndExecution = a.EndExecution == null ? null : ((DateTime?)(a.EndExecution.Value.ToLocalTime())),
                Status = a.Status,
                Duration = a.EndExecution != null && a.StartExecution != null ? Math.Ceiling((a.EndExecution.Value - a.StartExecution.Value).TotalSeconds) : 0,
                User = ServiceInterface.getChildForID(a.UserID).Domain + "\\" + ServiceInterface.getChildForID(a.UserID).Identifier
            }).ToList();
            // With no entries the grid is hidden and the label is shown instead.
            if (logs.Count == 0)
            {
                lblInfo.Visibility = Visibility.Visible;
                gridState.Visibility = Visibility.Hidden;
            }
            else
            {
                gridState.Visibility = Visibility.Visible;
                gridState.ItemsSource = logs;
            }
        }
    }
}
