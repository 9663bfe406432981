/*
 * Modal date picker: a caller sets SelectedDate, shows the window and reads SelectedDate back once
 * DialogResult is true.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs
{
    /// <summary>
    /// Interaction logic for Calendar.xaml
    /// </summary>
    public partial class Calendar : Window
    {

        public DateTime? SelectedDate
        {
            set
            {
                // Moving DisplayDate as well makes the calendar open on the month of the given
                // date. A null value clears the selection and leaves the displayed month as it
                // was.
                uiCldDate.SelectedDate = value;
                if (value.HasValue)
                    uiCldDate.DisplayDate = value.Value;
            }
            get
            {
                return uiCldDate.SelectedDate;          
            }
        }

        public Calendar()
        {
            InitializeComponent();
            Activate();
            uiBtnOK.Focus();
        }


        private void uiBtnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }


        private void uiBtnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }




}
