/*
 * Holds one speed-dial entry for data binding, with each setter going through OnPropertyChanged so
 * bound views refresh. RuntimeOverwriteValue swaps bracketed placeholders in the passed entry for
 * a run-time value.
 */
using System.ComponentModel;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Classes
{
    public class CiscoSpeedDial : INotifyPropertyChanged
    {
        string name;
        string directoryNumber;
        string speedDialLabel;
        int index;
        public string Name { get => name; set { name = value; OnPropertyChanged("Name"); } }
        public string DirectoryNumber { get => directoryNumber; set { directoryNumber = value; OnPropertyChanged("DirectoryNumber"); } }
        public string SpeedDialLabel { get => speedDialLabel; set { speedDialLabel = value; OnPropertyChanged("SpeedDialLabel"); } }
        public int Index { get => index; set { index = value; OnPropertyChanged("Index"); } }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the handler to a local first, so a listener detaching between the null test and
        /// the call cannot cause a null invocation.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Tests DirectoryNumber, Name and SpeedDialLabel separately on the passed entry, not on
        /// this one, and never changes Index. With keyword DN, a DirectoryNumber of [DN] becomes
        /// property_value.ToString(). Any other tested field starting with [DN] gets the same
        /// value.
        /// </summary>
        public bool RuntimeOverwriteValue(CiscoSpeedDial ciscoSpeedDial, string keyword, dynamic property_value)
        {
            bool retValue = false;
            string searchTextKeyWord = @"^\[" + keyword + @"\]";
                if (!string.IsNullOrWhiteSpace(ciscoSpeedDial.DirectoryNumber) && System.Text.RegularExpressions.Regex.IsMatch(ciscoSpeedDial.DirectoryNumber, @"^\[" + keyword + @"\]"))
                    ciscoSpeedDial.DirectoryNumber = property_value.ToString();

                if (!string.IsNullOrWhiteSpace(ciscoSpeedDial.Name) && System.Text.RegularExpressions.Regex.IsMatch(ciscoSpeedDial.Name, @"^\[" + keyword + @"\]"))
                    ciscoSpeedDial.Name = property_value.ToString();

                if (!string.IsNullOrWhiteSpace(ciscoSpeedDial.SpeedDialLabel) && System.Text.RegularExpressions.Regex.IsMatch(ciscoSpeedDial.SpeedDialLabel, @"^\[" + keyword + @"\]"))
                    ciscoSpeedDial.SpeedDialLabel = property_value.ToString();
            
            return retValue;

        }
    }
}
