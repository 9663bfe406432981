/*
 * Handles saving for a dialog that edits workflow parameters. It writes the selected parameter,
 * its dependency test values, custom GUI settings and trigger behaviour through ServiceInterface.
 * It can also store all parameters of the selected timestamp as a serialized workflow profile.
 * btnSaveClose_Click runs these steps in a fixed order: GUI and trigger settings, then the
 * parameter and its test values, then UpdateParameters, then profile creation or update, and
 * finally DialogResult. btnSave repeats only the parameter and test value part. CanConvert checks
 * a parameter's declared type against its control type, and the radio button handlers switch the
 * visible configuration tab. The methods share the fields selectedParameter, save,
 * deletedTestValues, selectedTimestamp and CustomParametersGUI.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using Microsoft.Exchange.WebServices.Data;

namespace RALVIDOR.Flowster.Administrator.Dialogs {
    /// <summary>
    /// Interaction logic for dlgEditParameters.xaml
    /// </summary>
    public partial class dlgEditParameters : MahApps.Metro.Controls.MetroWindow, System.ComponentModel.INotifyPropertyChanged {
        #region MethodHandling

        /// <summary>
        /// Writes everything the dialog edited and then sets DialogResult. It can instead return
        /// early and leave the dialog open: first when a named profile is requested without a name,
        /// and second when a selected parameter fails to save.
        /// </summary>
        private void btnSaveClose_Click(object sender, RoutedEventArgs e) {
            // Starts true and is set to false only when no parameter is selected (ID -1). It
            // becomes true again at the profile stage if the save field is still true from an
            // earlier call.
            bool result = true;

            // This check runs before any service call, so returning here writes nothing and the
            // user can enter a name and try again.
            if (cb_SaveConfiguration.IsChecked == true && string.IsNullOrWhiteSpace(txt_ProfileName.Text)) {
                MessageBox.Show(LMC.Word["MG117", LMC.TranslateTypes.UpperFirstLetters], "Info");
                return;
            }

            // IsChecked is a nullable bool, and null counts as unchecked. When unchecked, empty
            // strings are saved for both the GUI and the width, which replaces any stored custom
            // GUI.
            if (cb_saveGUI.IsChecked != null && (bool)cb_saveGUI.IsChecked)
                ServiceInterface.SaveParametersCustomGUI(timestampID, -1, CustomParametersGUI, CustomGUIWIdth + "");
            else
                ServiceInterface.SaveParametersCustomGUI(timestampID, -1, "", "");

            // The trigger-on-empty argument turns a null checkbox state into false. The same
            // expression is used for every TriggerOnEmpty entry further down.
            ServiceInterface.SetDependencyTriggerBehaviour(timestampID, (bool)rb_navi.IsChecked, false, (bool)(chkTriggerOnEmpty.IsChecked != null && (bool)chkTriggerOnEmpty.IsChecked));

            // An ID of -1 marks that no parameter is selected. In that case all parameter and test
            // value writes are skipped and result becomes false.
            if (selectedParameter.ID != -1) {
                // Stored in the save field rather than a local variable, so its value also
                // controls UpdateParameters and profile creation below.
                save = SaveSelectedParameter(false);
                foreach (var item in selectedParameter.DependsOn) {
                    //Updates or creates the TestValue. Please notice that the DependencyID is not the WF_Parameter_ID. It is the ID of the parameter as a Dependency. Since the testValue is saved before the parameters are updated, the indexes are incorrect when used
                    var testValue = ServiceInterface.GetTestValue(item.Key);                    
                    // Takes the TestValue of the first list box entry whose Value equals this
                    // dependency's value. If no entry matches, null is passed on and stored as the
                    // test value.
                    var result2 = lbx_DepList.Items.OfType<DependencyValue>().Where(x => x.Value.Equals(item.Value)).Select(y => y.TestValue).FirstOrDefault();

                    // Insert-or-update by dependency key: a missing record is created with the
                    // parameter's WFID, and an existing one only gets its TestValue replaced.
                    if (testValue == null) {
                        ServiceInterface.InsertTestValue(new ParameterTestValue() {DependencyID = item.Key, WFID = selectedParameter.WFID, TestValue = result2});
                    } else {
                        testValue.TestValue = result2;
                        ServiceInterface.UpdateTestValue(testValue);
                    }
                }

                // Removes test values the user deleted in the dialog. IDs that the service no
                // longer finds are skipped without error.
                foreach (var testValueID in deletedTestValues) {
                    var testValue = ServiceInterface.GetTestValue(testValueID);
                    if (testValue != null)
                        ServiceInterface.DeleteTestValue(testValue);
                }
            } else
                result = false;

            // The profile snapshots below read parameters back through GetParametersFromDB, so
            // they run only after the selected parameter and its test values were written above.
            if (save) {
                UpdateParameters();
                // A default profile is created only when no named profile is requested and the
                // workflow version has no profiles at all. Once any profile exists, this branch
                // never runs again.
                if (cb_SaveConfiguration.IsChecked != true) {
                    // The workflow is identified by the timestamp's grandparent DisplayName plus
                    // its parent VersionName. The same pair is used for every profile lookup and
                    // save in this method.
                    if (ServiceInterface.GetProfilesForWorkflow(selectedTimestamp.Parent.Parent.DisplayName, selectedTimestamp.Parent.VersionName).Count == 0) {
                        WorkflowProfile newProfile = new WorkflowProfile();
                        // For example, a timestamp with Filename "Deploy" produces a profile named
                        // "Default_Deploy".
                        newProfile.Name = "Default_" + selectedTimestamp.Filename;
                        newProfile.Notes = "This is a default profile, created with the first saved arguments, because no other profile was found.";
                        newProfile.WorkflowName = selectedTimestamp.Parent.Parent.DisplayName;
                        newProfile.WorkflowVersion = selectedTimestamp.Parent.VersionName;
                        newProfile.Date = DateTime.Now;
                        newProfile.TriggerDependencyOnNext = (bool)rb_navi.IsChecked;

                        // Parameters and groups are fetched fresh by timestamp ID, so the snapshot
                        // holds stored values rather than the dialog's in-memory state.
                        var parameters = ServiceInterface.GetParametersFromDB(selectedTimestamp.ID_Timestamp);
                        var paramGroups = ServiceInterface.GetParameterGroups(selectedTimestamp.ID_Timestamp);
                        var customGUI = CustomParametersGUI;
                        newProfile.CustomGUI = customGUI;

                        foreach (var param in parameters) {
                            // Each parameter's test value list is rebuilt from scratch. Only
                            // dependency test values that exist and are not blank or whitespace
                            // are added.
                            param.ParameterTestValues = new List<ParameterTestValue>();
                            foreach (var item in param.DependsOn) {
                                var testValue = ServiceInterface.GetTestValue(item.Key);
                                if (testValue != null) {
                                    if (!string.IsNullOrWhiteSpace(testValue.TestValue))
                                        param.ParameterTestValues.Add(testValue);
                                }
                            }
                            // Attaches the matching group object when a group ID is set. If no
                            // group with that ID is returned, ParameterGroup stays null.
                            if (param.ID_WF_Parameter_Group != null)
                                param.ParameterGroup = paramGroups.FirstOrDefault(x => x.ID == param.ID_WF_Parameter_Group);

                            //It would be a Security flaw to store the password in the DB.
                            if (param.ControlTypeID == CustomControlType.PasswordBox)
                                param.DefaultValue = string.Empty;

                            //same for Passwords in the VMPickerDataSource
                            if (param.ControlTypeID == CustomControlType.VMPicker) {
                                ((WF_Parameter_VMPicker_DataSource_DTO)param.DataSource.First()).Pass = string.Empty;
                            }
                        }

                        // The keys in this dictionary are the names under which the profile stores
                        // its data. TriggerDependencyOnNextPerGroup is read from newProfile, which
                        // this method never sets, so the value stored is whatever the
                        // WorkflowProfile object already held.
                        var data = new Dictionary<string, object> {
                                    {"Parameters", parameters},
                                    {"ParameterGroups", paramGroups},
                                    {"CustomGUI", customGUI},
                                    {"TriggerDependencyOnNext", newProfile.TriggerDependencyOnNext},
                                    {"TriggerDependencyOnNextPerGroup", newProfile.TriggerDependencyOnNextPerGroup},
                                    {"TriggerOnEmpty", (bool)(chkTriggerOnEmpty.IsChecked != null && (bool)chkTriggerOnEmpty.IsChecked)}
                                    };

                        // LocalVariables and CustomGUIWidth are added only in the default and
                        // named profile paths. The profile update path further down leaves both
                        // out.
                        var LocalVariables = ServiceInterface.GetJSVariablesForWorkflow(selectedTimestamp.ID_Timestamp);
                        data.Add("LocalVariables", LocalVariables);

                        var GUIWidth = ServiceInterface.CustomGUIWidth(selectedTimestamp.ID_Timestamp);
                        data.Add("CustomGUIWidth", GUIWidth);

                        var profileAsXML = ServiceInterface.Serialize(data);

                        // Here the serialized data is passed through ApplyDTO before storing. The
                        // update path stores the raw Serialize output instead.
                        newProfile.SerializedXML = profileAsXML.ApplyDTO();
                        ServiceInterface.SaveProfile(newProfile, selectedTimestamp);
                    }
                }
                // Reached only when save is true, including the case where no parameter is
                // selected but an earlier call left save true.
                result = true;
            } else if (selectedParameter.ID != -1) {
                // A failed save of a selected parameter stops here. No profile is written,
                // DialogResult is not set, and the dialog stays open for correction.
                return;
            }

            // Builds a new named profile with the same snapshot steps as the default profile
            // above. Unlike the default profile, this one does not depend on how many profiles
            // already exist.
            if (cb_SaveConfiguration.IsChecked != null && (bool)cb_SaveConfiguration.IsChecked) {
                var newProfile = new WorkflowProfile();
                // If the name is blank, the fallback joins Filename and the current time,
                // formatted with the current culture, for example "Deploy_" followed by the date
                // and time.
                newProfile.Name = string.IsNullOrWhiteSpace(txt_ProfileName.Text) ? selectedTimestamp.Filename + "_" + DateTime.Now : txt_ProfileName.Text;
                newProfile.WorkflowName = selectedTimestamp.Parent.Parent.DisplayName;
                newProfile.WorkflowVersion = selectedTimestamp.Parent.VersionName;
                newProfile.Date = DateTime.Now;
                newProfile.TriggerDependencyOnNext = (bool)rb_navi.IsChecked;

                var parameters = ServiceInterface.GetParametersFromDB(selectedTimestamp.ID_Timestamp);
                var paramGroups = ServiceInterface.GetParameterGroups(selectedTimestamp.ID_Timestamp);
                var customGUI = CustomParametersGUI;

                foreach (var param in parameters) {
                    param.ParameterTestValues = new List<ParameterTestValue>();
                    foreach (var item in param.DependsOn) {
                        var testValue = ServiceInterface.GetTestValue(item.Key);
                        if (testValue != null) {
                            if (!string.IsNullOrWhiteSpace(testValue.TestValue))
                                param.ParameterTestValues.Add(testValue);
                        }
                    }
                    if (param.ID_WF_Parameter_Group != null)
                        param.ParameterGroup = paramGroups.FirstOrDefault(x => x.ID == param.ID_WF_Parameter_Group);

                    //It would be a Security flaw to store the password in the DB.
                    if (param.ControlTypeID == CustomControlType.PasswordBox)
                        param.DefaultValue = string.Empty;

                    //same for Passwords in the VMPickerDataSource
                    if (param.ControlTypeID == CustomControlType.VMPicker) {
                        ((WF_Parameter_VMPicker_DataSource_DTO)param.DataSource.First()).Pass = string.Empty;
                    }
                }

                var data = new Dictionary<string, object> {
                        {"Parameters", parameters},
                        {"ParameterGroups", paramGroups},
                        {"CustomGUI", customGUI},
                        {"TriggerDependencyOnNext", newProfile.TriggerDependencyOnNext},
                        {"TriggerDependencyOnNextPerGroup", newProfile.TriggerDependencyOnNextPerGroup},
                        {"TriggerOnEmpty", (bool)(chkTriggerOnEmpty.IsChecked != null && (bool)chkTriggerOnEmpty.IsChecked)}
                    };

                var LocalVariables = ServiceInterface.GetJSVariablesForWorkflow(selectedTimestamp.ID_Timestamp);
                data.Add("LocalVariables", LocalVariables);

                var GUIWidth = ServiceInterface.CustomGUIWidth(selectedTimestamp.ID_Timestamp);
                data.Add("CustomGUIWidth", GUIWidth);

                var profileAsXML = ServiceInterface.Serialize(data);

                newProfile.SerializedXML = profileAsXML.ApplyDTO();
                // CustomGUI is stored both inside the serialized data and on the profile object
                // itself.
                newProfile.CustomGUI = customGUI;

                ServiceInterface.SaveProfile(newProfile, selectedTimestamp);
            }
            // Overwrites the newest profile, chosen by descending Date, for this workflow version.
            // It keeps that profile's ID, Name and Notes and resets Date to now. If the version
            // has no profiles, nothing happens.
            if (cb_UpdateProfile.IsChecked != null && (bool)cb_UpdateProfile.IsChecked) {
                var profiles = ServiceInterface.GetProfilesForWorkflow(selectedTimestamp.Parent.Parent.DisplayName, selectedTimestamp.Parent.VersionName).OrderByDescending(x => x.Date).ToList();

                if (profiles.Count >= 1) {
                    var profile = profiles.FirstOrDefault();

                    WorkflowProfile updatedProfile = new WorkflowProfile();
                    updatedProfile.ID = profile.ID;
                    updatedProfile.Name = profile.Name;
                    updatedProfile.Notes = profile.Notes;
                    updatedProfile.WorkflowName = selectedTimestamp.Parent.Parent.DisplayName;
                    updatedProfile.WorkflowVersion = selectedTimestamp.Parent.VersionName;
                    updatedProfile.Date = DateTime.Now;
                    updatedProfile.TriggerDependencyOnNext = (bool)rb_navi.IsChecked;

                    // The update repeats the same snapshot loop as the two paths above, including
                    // clearing password values, before anything is serialized.
                    var parameters = ServiceInterface.GetParametersFromDB(selectedTimestamp.ID_Timestamp);
                    var paramGroups = ServiceInterface.GetParameterGroups(selectedTimestamp.ID_Timestamp);
                    var customGUI = CustomParametersGUI;


                    foreach (var param in parameters) {
                        param.ParameterTestValues = new List<ParameterTestValue>();
                        foreach (var item in param.DependsOn) {
                            var testValue = ServiceInterface.GetTestValue(item.Key);
                            if (testValue != null) {
                                if (!string.IsNullOrWhiteSpace(testValue.TestValue))
                                    param.ParameterTestValues.Add(testValue);
                            }
                        }
                        if (param.ID_WF_Parameter_Group != null)
                            param.ParameterGroup = paramGroups.FirstOrDefault(x => x.ID == param.ID_WF_Parameter_Group);

                        //It would be a Security flaw to store the password in the DB.
                        if (param.ControlTypeID == CustomControlType.PasswordBox)
                            param.DefaultValue = string.Empty;

                        //same for Passwords in the VMPickerDataSource
                        if (param.ControlTypeID == CustomControlType.VMPicker) {
                            ((WF_Parameter_VMPicker_DataSource_DTO)param.DataSource.First()).Pass = string.Empty;
                        }
                    } 

                    // This dictionary has no LocalVariables or CustomGUIWidth entries, so an
                    // updated profile contains fewer keys than a newly created one.
                    var data = new Dictionary<string, object> {
                            {"Parameters", parameters},
                            {"CustomGUI", customGUI},
                            {"ParameterGroups", paramGroups},
                            {"TriggerDependencyOnNext", updatedProfile.TriggerDependencyOnNext},
                            {"TriggerDependencyOnNextPerGroup", updatedProfile.TriggerDependencyOnNextPerGroup},
                            {"TriggerOnEmpty", (bool)(chkTriggerOnEmpty.IsChecked != null && (bool)chkTriggerOnEmpty.IsChecked)}
                        };

                    var profileAsXML = ServiceInterface.Serialize(data);

                    updatedProfile.CustomGUI = customGUI;
                    updatedProfile.SerializedXML = profileAsXML;

                    ServiceInterface.UpdateProfile(updatedProfile, selectedTimestamp);
                }
            }

            // Runs after every use of CustomParametersGUI in this method, so clearing it does not
            // affect anything saved above.
            if (_editParamGUIHasChanged)
                CustomParametersGUI = "";

            // Setting DialogResult on a window opened with ShowDialog closes it and returns this
            // value to the caller.
            this.DialogResult = result;
        }

        /// <summary>
        /// tries to convert the provided default value to the type it should be saved as. This is done to verify that the default value and the type are fittint to each other
        /// it checks for specific Control continent, value and types, and throws a MessageBox if the default value is not correct
        /// </summary>
        /// <returns>Returns true if the default value is correct</returns>
        private bool CanConvert() {
            // Every failure falls through to the message box below. If Type.GetType cannot resolve
            // the type name it returns null, the first member access then throws, and the outer
            // catch reports the error.
            try {
                var TYPE = Type.GetType(selectedParameter.Type);
                switch (selectedParameter.ControlTypeID) {
                    case CustomControlType.ComboBox:
                        // A combo box marked IsComboBox "false" needs an array type, and every
                        // custom value must convert to the element type. For example, Int32[] with
                        // the values "1" and "x" throws a FormatException, which the outer catch
                        // turns into the error message. A non-array type breaks out to the
                        // message.
                        if (selectedParameter.Config.Any(x => x.Name == "IsComboBox" && x.Value == "false")) {
                            if (TYPE.IsArray) {
                                var elementType = TYPE.GetElementType();

                                Array.ConvertAll(selectedParameter.CustomValue.Select(x => x.Value).ToArray(), (elem => Convert.ChangeType(elem, elementType)));
                                return true;
                            }
                        } else {
                            // IsAssignableFrom(typeof(string)) accepts string itself or any type
                            // string derives from or implements, such as object. This is how most
                            // cases below let a string value be stored.
                            if (TYPE.IsAssignableFrom(typeof(string)))
                                return true;
                        }
                        break;
                    case CustomControlType.ADUsersSelector:
                        // Single selection needs a type that accepts a string. Any other Selection
                        // setting, or none at all, needs a type that accepts string[].
                        if (selectedParameter.Config.Any(x => x.Name == "Selection" && x.Value == "single")) {
                            if (TYPE.IsAssignableFrom(typeof(string)))
                                return true;
                        } else {
                            if (TYPE.IsAssignableFrom(typeof(string[])))
                                return true;
                        }
                        break;
                    case CustomControlType.VMwareHostPicker:
                        if (TYPE.IsAssignableFrom(typeof(string[])))
                            return true;
                        break;
                    case CustomControlType.TextBox:
                        // Conversion is attempted only when the default value is not blank, or the
                        // type is an array or the nested string collection. For example, Int32
                        // with default "12" passes, while "abc" throws and leads to the message.
                        if (!string.IsNullOrWhiteSpace(selectedParameter.DefaultValue as string) || TYPE.IsArray || TYPE == typeof(System.Collections.ObjectModel.Collection<System.Collections.ObjectModel.Collection<string>>)) {
                            Convert.ChangeType(selectedParameter.DefaultValue, TYPE);
                            return true;
                        }
                        // A blank default for a scalar type is accepted without any conversion.
                        return true;
                    case CustomControlType.CheckBox:
                        if (TYPE.IsAssignableFrom(typeof(bool)) || TYPE.IsAssignableFrom(typeof(string)))
                            return true;
                        break;
                    case CustomControlType.DateTimePicker:
                        if (TYPE.IsAssignableFrom(typeof(DateTime)) || TYPE.IsAssignableFrom(typeof(string)))
                            return true;
                        break;
                    case CustomControlType.Grid:
                        if (TYPE.IsAssignableFrom(typeof(System.Collections.ObjectModel.Collection<System.Collections.ObjectModel.Collection<string>>)))
                            return true;
                        break;
                    case CustomControlType.SystemInfo:
                        //SystemInfoIndex must be >= 0 
                        try {
                            // Passes only when a SystemInfo config entry exists and parses to 0 or
                            // more. A missing entry or a negative value breaks to the message. A
                            // value that fails to parse is caught by the inner catch and then
                            // breaks to the message as well.
                            var config = selectedParameter.Config.FirstOrDefault(x => x.Name == "SystemInfoIndex");
                            if (config != null) {
                                if (Convert.ToInt32(config.Value) > -1)
                                    return true;
                            }
                        }
                        catch { }
                        break;
                    default:
                        if (TYPE.IsAssignableFrom(typeof(string)))
                            return true;
                        break;
                }
            }
            catch {
            }
            // The message shows the translated text followed by the raw declared type name, so the
            // user can see which type failed the check.
            MessageBox.Show(LMC.Word["MG319", LMC.TranslateTypes.UpperFirstLetters] + selectedParameter.Type, LMC.Word["MG318", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Hand);
            return false;
        }

        /// <summary>
        /// Runs the same parameter and test value writes as btnSaveClose_Click, but does not touch
        /// GUI settings, trigger behaviour, profiles or DialogResult. When no parameter is
        /// selected, save keeps its earlier value, so UpdateParameters can still run.
        /// </summary>
        private void btnSave() {
            if (selectedParameter.ID != -1) {
                save = SaveSelectedParameter(false);
                foreach (var item in selectedParameter.DependsOn) {
                    //Updates or creates the TestValue. Please notice that the DependencyID is not the WF_Parameter_ID. It is the ID of the parameter as a Dependency. Since the testValue is saved before the parameters are updated, the indexes are incorrect when used
                    var testValue = ServiceInterface.GetTestValue(item.Key);
                    // Returns null when no list box entry matches the dependency value, and that
                    // null is then saved as the test value.
                    var result = lbx_DepList.Items.OfType<DependencyValue>().Where(x => x.Value.Equals(item.Value)).Select(y => y.TestValue).FirstOrDefault();
                    if (testValue == null) {
                        ServiceInterface.InsertTestValue(new ParameterTestValue() {DependencyID = item.Key, WFID = selectedParameter.WFID, TestValue = result});
                    } else {
                        testValue.TestValue = result;
                        ServiceInterface.UpdateTestValue(testValue);
                    }
                }

                // The deleted IDs are processed after the upserts, so a test value deleted in the
                // dialog is removed even if it was just updated.
                foreach (var testValueID in deletedTestValues) {
                    var testValue = ServiceInterface.GetTestValue(testValueID);
                    if (testValue != null)
                        ServiceInterface.DeleteTestValue(testValue);
                }
            }
            if (save)
                UpdateParameters();
        }

        /// <summary>
        /// Closes without setting DialogResult, so nothing is saved by this handler.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Each control type radio button selects a fixed tab index in tabCtrlConfig. Indexes 0 to
        /// 10 must stay in step with the order of the tabs there, or the wrong configuration page
        /// will appear.
        /// </summary>
        private void rbTextBox_Checked(object sender, RoutedEventArgs e) {
            this.tabCtrlConfig.SelectedIndex = 0;
        }

        private void rbComboBox_Checked(object sender, RoutedEventArgs e) {
            this.tabCtrlConfig.SelectedIndex = 1;
        }

        private void rbADP_Checked(object sender, RoutedEventArgs e) {
            this.tabCtrlConfig.SelectedIndex = 2;
        }

        private void rbVMP_Checked(object sender, RoutedEventArgs e) {
            this.tabCtrlConfig.SelectedIndex = 3;
        }

        private void rbDTP_Checked(object sender, RoutedEventArgs e) {
            this.tabCtrlConfig.SelectedIndex = 4;
        }

        private void rbFileBrowser_Checked(object sender, RoutedEventArgs e) {
            this.tabCtrlConfig.SelectedIndex = 5;
        }

        private void rbLoggedUser_Checked(object sender, RoutedEventArgs e) {
            this.tabCtrlConfig.SelectedIndex = 6;
        }

        private void rbPB_Checked(object sender, RoutedEventArgs e) {
            this.tabCtrlConfig.SelectedIndex = 7;
        }

        private void rbCP_Checked(object sender, RoutedEventArgs e) {
            this.tabCtrlConfig.SelectedIndex = 8;
        }

        private void rbCheckBox_Checked(object sender, RoutedEventArgs e) {
            this.tabCtrlConfig.SelectedIndex = 9;
        }

        /// <summary>
        /// Index 10 is the highest one used here, so adding a tab before it shifts the indexes that
        /// the handlers above rely on.
        /// </summary>
        private void rbVMwareHP_Checked(object sender, RoutedEventArgs e) {
            this.tabCtrlConfig.SelectedIndex = 10;
        }

        #endregion
    }
}
