/*
 * Holds one call-forwarding setting for data binding: every setter stores its value and raises
 * PropertyChanged with the property's name so bound views refresh. RuntimeOverwriteValue fills
 * placeholders at run time. It replaces Destination or CallingSearchSpace on the passed object
 * when either starts with a bracketed keyword.
 */
using System.ComponentModel;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Classes
{

    public class CiscoCallForwarding : INotifyPropertyChanged
    {
        string name;
        string apiName;
        bool voicemail;
        string destination;
        string callingSearchSpace;
        bool isEnabled;
        public string Name
        {
            get => name;
            set
            {
                name = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Name"));
            }
        }
        public string ApiName
        {
            get => apiName;
            set
            {
                apiName = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ApiName"));
            }
        }
        public bool Voicemail
        {
            get => voicemail;
            set
            {
                voicemail = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Voicemail"));
            }
        }
        public string Destination
        {
            get => destination;
            set
            {
                destination = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Destination"));
            }
        }
        public string CallingSearchSpace
        {
            get => callingSearchSpace;
            set
            {
                callingSearchSpace = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("CallingSearchSpace"));
            }
        }
        public bool IsEnabled
        {
            get => isEnabled;
            set
            {
                isEnabled = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsEnabled"));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Works on the ciscoCallForwarding argument, not on this instance, and only touches
        /// Destination and CallingSearchSpace. Name, ApiName, Voicemail and IsEnabled stay as they
        /// are. Each field is checked on its own, so both can receive the same value.
        /// </summary>
        public bool RuntimeOverwriteValue(CiscoCallForwarding ciscoCallForwarding, string keyword, dynamic property_value)
        {
            bool retValue = false;
            string searchTextKeyWord = @"^\[" + keyword + @"\]";
                // Empty or whitespace values are skipped before matching. With keyword Ext, a
                // Destination of [Ext] or [Ext]4711 matches ^\[Ext\], and the whole value becomes
                // property_value.ToString(), which raises PropertyChanged. A value of 4711[Ext]
                // does not match.
                if (!string.IsNullOrWhiteSpace(ciscoCallForwarding.Destination) && System.Text.RegularExpressions.Regex.IsMatch(ciscoCallForwarding.Destination, @"^\[" + keyword + @"\]"))
                    ciscoCallForwarding.Destination = property_value.ToString();

                if (!string.IsNullOrWhiteSpace(ciscoCallForwarding.CallingSearchSpace) && System.Text.RegularExpressions.Regex.IsMatch(ciscoCallForwarding.CallingSearchSpace, @"^\[" + keyword + @"\]"))
                    ciscoCallForwarding.CallingSearchSpace = property_value.ToString();

            return retValue;

        }
    }
}
