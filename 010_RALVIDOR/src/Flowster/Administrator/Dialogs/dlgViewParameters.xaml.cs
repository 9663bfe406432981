/*
 * Shows the parameters of one schedule in a read-only, two-column grid. The caller sets
 * SchedulerId first; on load the window fetches the parameters with it, builds the columns in code
 * and adds one row per returned tuple.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgViewParametersSchedule.xaml
    /// </summary>
    public partial class dlgViewParameters : MetroWindow
    {
        /// <summary>
        /// Must be set before the window loads, because Window_Loaded passes it to
        /// GetScheduleParameters.
        /// </summary>
        public int SchedulerId;

        public dlgViewParameters()
        {
            this.InitializeComponent();

            this.Title = LMC.Word["view_workflow_parameters", LMC.TranslateTypes.UpperFirstLetters];
            this.closeWindow.Content = LMC.Word["close", LMC.TranslateTypes.UpperFirstLetters];
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            List<Tuple<string, string, string>> parameters = ServiceInterface.GetScheduleParameters(SchedulerId);
            DataGridTextColumn tb1 = new DataGridTextColumn();
            tb1.Header = LMC.Word["parameter", LMC.TranslateTypes.UpperFirstLetters];
            tb1.Binding = new Binding("Param");
            // Both columns use a width of 50 stars, so each takes half the grid's width.
            tb1.Width = new DataGridLength(50, DataGridLengthUnitType.Star);
            tb1.IsReadOnly = true;
            viewParameters.Columns.Add(tb1);

            DataGridTextColumn tb2 = new DataGridTextColumn();
            tb2.Header = LMC.Word["value", LMC.TranslateTypes.UpperFirstLetters];
            tb2.IsReadOnly = true;
            tb2.Binding = new Binding("Value");
            tb2.Width = new DataGridLength(50, DataGridLengthUnitType.Star);
            viewParameters.Columns.Add(tb2);


            // Rows are added to Items directly. Each row pairs the tuple's first and second
            // strings, which the columns show through their Param and Value bindings.
            foreach(var parameter in parameters)
            {
                viewParameters.Items.Add(
                    new Key<string, string>(parameter.Item1, parameter.Item2));
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
