/*
 * Loads data for the parameter-editing dialog from ServiceInterface: test values for each
 * dependency of selectedParameter, global variables chosen by the user's admin level, and a row
 * count parsed from text.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.Dialogs;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgEditParameters.xaml
    /// </summary>
    public partial class dlgEditParameters : MahApps.Metro.Controls.MetroWindow, INotifyPropertyChanged
    {
        private void refreshDependecyValues()
        {
            List<DependencyValue> depList = new List<DependencyValue>();
            // DependsOn entries are looked up concurrently, so every Add to the shared list is
            // locked, and list order follows finish order rather than DependsOn order; a missing
            // test value gives a null TestValue.
            Parallel.ForEach(selectedParameter.DependsOn, x =>
            {
                ParameterTestValue pTestValue = ServiceInterface.GetTestValue(x.Key);
                try { lock (depList) { depList.Add(new DependencyValue { Value = x.Value, TestValue = (pTestValue != null) ? pTestValue.TestValue : null }); } }
                catch { }
            });
            try { lbx_DepList.ItemsSource = depList; }
            catch { };
        }

        private List<CVariable> GetGlobalVariables()
        {
            string loggedinUser = GlobalData.Instance.loggedinUser;
            // Super admins get every variable; other users get only the variables returned for
            // their login name.
            if (ServiceInterface.UserIsSuperAdmin())
                return ServiceInterface.GetVariables();
            else
                return ServiceInterface.GetVariables(loggedinUser);
        }

        private List<DependencyValue> GetDependencies()
        {
            List<DependencyValue> depList = new List<DependencyValue>();

            // Builds the same list as refreshDependecyValues but returns it instead of binding it
            // to lbx_DepList.
            Parallel.ForEach(selectedParameter.DependsOn, x =>
            {
                ParameterTestValue pTestValue = ServiceInterface.GetTestValue(x.Key);
                try { lock (depList) { depList.Add(new DependencyValue { Value = x.Value, TestValue = (pTestValue != null) ? pTestValue.TestValue : null }); } }
                catch { }
            });
            return depList;
        }

        public int ConvertNoRows(string number)
        {
            // Text that cannot be parsed or overflows Int32 (e.g. "abc") falls back to 1, while a
            // null string converts to 0.
            int result = 1;
            try
            {
                result = Convert.ToInt32(number);
                return result;
            }
            catch
            {
            }
            return result;
        }
    }
}
