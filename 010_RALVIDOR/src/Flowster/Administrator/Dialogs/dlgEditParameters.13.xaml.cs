/*
 * Nests two enums in the dlgEditParameters window, listing the same four names in different
 * orders.
 */
using System.ComponentModel;
using MahApps.Metro.Controls;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgEditParameters.xaml
    /// </summary>
    public partial class dlgEditParameters : MetroWindow, INotifyPropertyChanged
    {
        public enum DisplayADCombo
        {
            displayName,
            sAMAccountName,
            distinguishedName,
            name

        }
        /// <summary>
        /// sAMAccountName is 0 here but 1 in DisplayADCombo, so equal integers name different
        /// members.
        /// </summary>
        public enum SendADCombo
        {
            sAMAccountName,
            distinguishedName,
            name,
            displayName
        }
    }
}
