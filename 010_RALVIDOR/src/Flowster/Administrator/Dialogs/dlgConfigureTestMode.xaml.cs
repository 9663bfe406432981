/*
 * Lets the user choose which workflow activities stay enabled, by reading the workflow XAML source
 * as plain text lines. On load, each line that holds both a view-state IdRef and an Enabled
 * attribute becomes a checkbox item. The items are listed once per activity and once per IdRef
 * prefix. Either OK handler rewrites the Enabled values on matching lines, reparses the text as
 * XML, and encrypts it when an Activity element is found. It then passes the result, with the
 * workflow's current test-mode flag, to ServiceInterface.ToogleTestMode. Both OK handlers read the
 * lines field that Window_Loaded fills, so the window must have loaded first.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgConfigureTestMode.xaml
    /// </summary>
    public partial class dlgConfigureTestMode : MetroWindow
    {
        public string source = "";
        /// <summary>
        /// Used to read the current test-mode flag and to store the edited source; the -1 default
        /// stays only until the constructor sets it.
        /// </summary>
        public int timestampID = -1;
        /// <summary>
        /// Filled in Window_Loaded; both OK handlers search it for original lines and join it back
        /// together as the base text they edit.
        /// </summary>
        private string[] lines;
        /// <summary>
        /// One item per matching line, labelled with the IdRef and, when present, " (DisplayName)".
        /// </summary>
        private List<CheckableItem<string>> activitiesNames = new List<CheckableItem<string>>();
        /// <summary>
        /// One item per distinct IdRef prefix, which is the part before the first underscore.
        /// </summary>
        private List<CheckableItem<string>> activitiesTypeNames = new List<CheckableItem<string>>();

        public dlgConfigureTestMode(string src, int timestampId)
        {
            InitializeComponent();
            source = src;
            timestampID = timestampId;
            TranslateConfigureMode();
        }

        private void TranslateConfigureMode()
        {
            this.Title = LMC.Word["configure_test_mode", LMC.TranslateTypes.UpperFirstLetters];
            headerConfiguration.Header = LMC.Word["individual_configuration", LMC.TranslateTypes.UpperFirstLetters];
            headerGlobalConfiguration.Header = LMC.Word["global_configuration", LMC.TranslateTypes.OnlyFirst];
            globalConfigText.Content = LMC.Word["MGCFG1", LMC.TranslateTypes.UpperFirstLetters];
            individConfiguration.Content = LMC.Word["MGCFG2", LMC.TranslateTypes.UpperFirstLetters];
            btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
            btnCancelTypeTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);

            // Splitting on both "\r\n" and "\n" handles either line ending; empty lines are kept.
            lines = source.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);

            // A line with an IdRef but no Enabled text is not listed and is never rewritten by the
            // per-activity handler.
            List<string> widthLines = lines.Where(x => x.Contains("sap2010:WorkflowViewState.IdRef") && x.Contains("Enabled")).ToList();

            foreach (var item in widthLines)
            {
                string activityName = ExtractFromString(item, "sap2010:WorkflowViewState.IdRef=\"", '\"');
                string activityDisplayName = ExtractFromString(item, "DisplayName=\"", '\"');

                // Example: IdRef "Assign_3" with DisplayName "Set total" gives "Assign_3 (Set
                // total)"; btnClntOK_Click splits on " (" to get the IdRef back.
                if (!string.IsNullOrWhiteSpace(activityDisplayName))
                    activityName = activityName + " (" + activityDisplayName + ")";

                // Only Enabled="Yes" starts checked; any other value starts unchecked.
                bool activityEnabled = item.Contains("Enabled=\"Yes\"");

                activitiesNames.Add(new CheckableItem<string>(activityName, activityEnabled));
            }


            activitiesCheckboxes.ItemsSource = activitiesNames;


            List<string> addedActivities = new List<string>();
            foreach (var item in widthLines)
            {
                string stringValue = ExtractFromString(item, "sap2010:WorkflowViewState.IdRef=\"", '\"');
                // Example: "Assign_3" becomes "Assign"; a value with no underscore stays whole.
                stringValue = stringValue.Split('_')[0];

                // A prefix starts checked if any listed line containing it is enabled.
                bool activityEnabled = widthLines.Where(a => a.Contains(stringValue)).Any(a => a.Contains("Enabled=\"Yes\""));

                // addedActivities keeps each prefix to a single checkbox.
                if (!addedActivities.Contains(stringValue))
                {
                    activitiesTypeNames.Add(new CheckableItem<string>(stringValue, activityEnabled));
                    addedActivities.Add(stringValue);
                }
            }
            activitiesTypeCheckboxes.ItemsSource = activitiesTypeNames;
        }

        /// <summary>
        /// Returns the text between the first startString and the next endString character after
        /// it, or "" when either is missing. Example: in a IdRef="X_1" b, with start IdRef=" and
        /// end quote, the result is X_1.
        /// </summary>
        private static string ExtractFromString(string text, string startString, char endString)
        {
            int pFrom = 0;
            int pTo = 0;
            string res = "";

            pFrom = text.IndexOf(startString);
            pTo = text.IndexOfAny(new char[] { endString }, pFrom + startString.Length);

            if (pFrom != -1 && pTo != -1)
            {
                res = text.Substring(pFrom + startString.Length, pTo - pFrom - startString.Length);
            }
            return res;
        }

        private void btnClntOK_Click(object sender, RoutedEventArgs e)
        {
            // Lines are joined with Environment.NewLine, so the output uses the platform line
            // ending whatever the input used.
            string sourceCode = string.Join(Environment.NewLine, lines);

            foreach (CheckableItem<string> item in activitiesNames)
            {
                string nameToCheck = item.Value.Split(new string[] { " (" }, StringSplitOptions.None)[0];
                // Only the first line containing the IdRef is found and edited for each item.
                string fullProperty = lines.Where(x => x.Contains(nameToCheck)).FirstOrDefault();
                string newProperty = "";

                if (fullProperty != null)
                {
                    if (item.IsChecked)
                    {
                        newProperty = fullProperty.Replace("Enabled=\"No\"", "Enabled=\"Yes\"");
                    }
                    else
                    {
                        newProperty = fullProperty.Replace("Enabled=\"Yes\"", "Enabled=\"No\"");
                    }
                }

                // String.Replace changes every occurrence of that original line text in the whole
                // source, not only the first.
                sourceCode = sourceCode.Replace(fullProperty, newProperty);
            }

            // The service's current flag is read and sent back with the new source.
            bool isTestModeEnabled = ServiceInterface.GetWorkflowTimestamp(timestampID).IsTestModeEnabled;


            XmlDocument xmlDoc = new XmlDocument();
            // Keeps the original whitespace layout when the text is parsed and written out again.
            xmlDoc.PreserveWhitespace = true;
            xmlDoc.LoadXml(sourceCode);

            // Encrypts only when an element with the tag name Activity exists; the key comes from
            // ServiceInterface.GetString(GlobalData.Instance.msb).
            if (xmlDoc.GetElementsByTagName("Activity")[0] != null && xmlDoc.GetElementsByTagName("Activity")[0].Name == "Activity")
            {
                Encrypt.RijndaelSymetricKeyEncrypt(xmlDoc, ServiceInterface.GetString(GlobalData.Instance.msb));
            }


            // Converts the document to an XElement so it can be sent as a string.
            XElement returnXMLDoc = XElement.Load(new XmlNodeReader(xmlDoc));
            bool result = ServiceInterface.ToogleTestMode(timestampID, returnXMLDoc.ToString(), isTestModeEnabled);

            // The dialog's result is whatever boolean the service returns.
            DialogResult = result;
            Close();
        }

        private void btnClntTypeOK_Click(object sender, RoutedEventArgs e)
        {
            string sourceCode = string.Join(Environment.NewLine, lines);

            foreach (CheckableItem<string> item in activitiesTypeNames)
            {
                // Collects every line containing the prefix, so all activities of that type are
                // switched together.
                List<string> fullProperty = lines.Where(x => x.Contains(item.Value)).ToList();
                string newProperty = "";

                foreach (var currentProperty in fullProperty)
                {
                    if (currentProperty != null)
                    {
                        if (item.IsChecked)
                        {
                            newProperty = currentProperty.Replace("Enabled=\"No\"", "Enabled=\"Yes\"");
                        }
                        else
                        {
                            newProperty = currentProperty.Replace("Enabled=\"Yes\"", "Enabled=\"No\"");
                        }
                    }
                    // Each matched line is replaced in the whole joined source, one line at a
                    // time.
                    sourceCode = sourceCode.Replace(currentProperty, newProperty);
                }

            }

            // The rest of this handler matches the per-activity one: read the flag, parse,
            // optionally encrypt, then send.
            bool isTestModeEnabled = ServiceInterface.GetWorkflowTimestamp(timestampID).IsTestModeEnabled;


            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.PreserveWhitespace = true;
            xmlDoc.LoadXml(sourceCode);

            if (xmlDoc.GetElementsByTagName("Activity")[0] != null && xmlDoc.GetElementsByTagName("Activity")[0].Name == "Activity")
            {
                Encrypt.RijndaelSymetricKeyEncrypt(xmlDoc, ServiceInterface.GetString(GlobalData.Instance.msb));
            }


            XElement returnXMLDoc = XElement.Load(new XmlNodeReader(xmlDoc));
            bool result = ServiceInterface.ToogleTestMode(timestampID, returnXMLDoc.ToString(), isTestModeEnabled);

            DialogResult = result;
            Close();
        }

        private void btnClntCancel_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is sent to the service when the dialog is cancelled.
            DialogResult = false;
            Close();
        }
    }

    /// <summary>
    /// A value paired with a checked flag for checkbox binding. Setting either property raises
    /// PropertyChanged, so the bound checkboxes update, and checkbox clicks write IsChecked, which
    /// the OK handlers read. The constructor sets the fields directly, so it raises no events.
    /// </summary>
    public class CheckableItem<T> : INotifyPropertyChanged
    {
        public CheckableItem(T value, bool status)
        {
            _value = value;
            _isChecked = status;
        }

        private T _value;
        public T Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                OnPropertyChanged("Value");
            }
        }

        private bool _isChecked;
        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                _isChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Nothing is raised when no handler is attached.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
