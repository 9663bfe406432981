using System;
using System.Xml;
using System.Configuration;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Diagnostics;

namespace GaldaLor
{
    /// <summary>
    /// Event delegate to address the Persistence change events
    /// </summary>
    /// <param name="settingName">Name of the setting that changed</param>
    /// <param name="newValue">Value of the changed setting</param>
    public delegate void PersistentSettingChangingEventHandler(string settingName, object newValue);

    /// <summary>
    /// Persistence class to store any values indefinitely for the consumer application
    /// </summary>
    // This class allows you to handle specific events on the settings class:
    //  The SettingChanging event is raised before a setting's value is changed.
    //  The PropertyChanged event is raised after a setting's value is changed.
    //  The SettingsLoaded event is raised after the setting values are loaded.
    //  The SettingsSaving event is raised before the setting values are saved.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    public class PersistentSettings : ApplicationSettingsBase
    {
        static PersistentSettings defaultInstance = ((PersistentSettings)(ApplicationSettingsBase.Synchronized(new PersistentSettings())));
               
        public const string DiscoverySettings   = "DiscoveryHistory";

        static event PersistentSettingChangingEventHandler PersistentSettingChanging;
        
        /// <summary>
        /// Constructor
        /// </summary>
        public PersistentSettings()
        {            
            this.SettingChanging += new SettingChangingEventHandler(this.SettingChangingEventHandler);
            this.SettingsSaving += new SettingsSavingEventHandler(this.SettingsSavingEventHandler);
        }
        /// <summary>
        /// Defaults Singleton Instance for global use
        /// </summary>
        public static PersistentSettings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Enable/Disable of credentialCaching.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CredentialCachingEnabled
        {
            get
            {
                return ((bool)(this["CredentialCachingEnabled"]));
            }
            set
            {
                this["CredentialCachingEnabled"] = value;
            }
        }
        /// <summary>
        /// Enable/Disable of CredentialSharing.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CredentialSharingEnabled
        {
            get
            {
                return ((bool)(this["CredentialSharingEnabled"]));
            }
            set
            {
                this["CredentialSharingEnabled"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("public")]
        public string PreferredSnmpCommunity
        {
            get
            {
                return ((string)(this["PreferredSnmpCommunity"]));
            }
            set
            {
                this["PreferredSnmpCommunity"] = value;
            }
        }
       
        /// <summary>
        /// Enable/Disable of API logging.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool APILoggingEnabled
        {
            get
            {
                return ((bool)(this["APILoggingEnabled"]));
            }
            set
            {
                this["APILoggingEnabled"] = value;
            }
        }

        /// <summary>
        /// Log Level to be used.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DEBUG")]
        public string LoggingLevel
        {
            get
            {
                return ((string)(this["LoggingLevel"]));
            }
            set
            {
                this["LoggingLevel"] = value;
            }
        }


        /// <summary>
        /// Persistent Data version from the Application.config
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.0")]    // Always in the format: Major.Minor
        public string PersistentDataVersion
        {
            get
            {
                return ((string)(this["PersistentDataVersion"]));
            }
            set
            {
                this["PersistentDataVersion"] = value;
            }
        }

        /// <summary>
        /// Stores the Storage System Inventory for the Application
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Xml.XmlDocument StorageSystems
        {
            get
            {
                return ((System.Xml.XmlDocument)(this["StorageSystems"]));
            }
            set
            {
                this["StorageSystems"] = value;
            }
        }

        /// <summary>
        /// Stores the Storage Discovery History
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Xml.XmlDocument DiscoveryHistory
        {
            get
            {
                return ((System.Xml.XmlDocument)(this[PersistentSettings.DiscoverySettings]));
            }
            set
            {
                this[PersistentSettings.DiscoverySettings] = value;
            }
        }


        /// <summary>
        /// Verify existing persistent data version matches the running version.
        /// Reset and save changes if existing data is outdated.
        /// </summary>
        public void VerifyVersion(string running_version)
        {
            if (running_version == null || running_version.Length == 0)
            {
                return;
            }

            string existing_data_version = ""; 
            existing_data_version = this.PersistentDataVersion;

            if (-1 == existing_data_version.CompareTo(running_version))
            {
                this.Reset();
                this.PersistentDataVersion = running_version;
                this.Save();
                this.Reload();	
            }
        }


        /// <summary>
        /// Update the bool setting 
        /// </summary>
        /// <param name="settingName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public Boolean UpdateBoolSetting(string settingName, Boolean value)
        {
            Boolean oldValue = (Boolean)Default[settingName];

            if (oldValue != value)
            {
                Default[settingName] = value;
                Default.Save();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Update the string setting
        /// </summary>
        /// <param name="settingName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public Boolean UpdateStringSetting(string settingName, string value)
        {
            string oldValue = (string)Default[settingName];

            if (!oldValue.Equals(value))
            {
                Default[settingName] = value;
                Default.Save();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Update the integer setting
        /// </summary>
        /// <param name="settingName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public Boolean UpdateIntSetting(string settingName, int value)
        {
            int oldValue = (int)Default[settingName];

            if (oldValue != value)
            {
                Default[settingName] = value;
                Default.Save();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds an event handler for when a setting changes
        /// </summary>
        /// <param name="handler">Event handler to add</param> 
        public void SettingChangingAddHander(PersistentSettingChangingEventHandler handler)
        {
            PersistentSettings.PersistentSettingChanging += handler;
        }

        /// <summary>
        /// Removes the registered event handler
        /// </summary>
        /// <param name="handler">Handler to be removed</param> 
        public void SettingChangingRemoveHander(PersistentSettingChangingEventHandler handler)
        {
            if (PersistentSettings.PersistentSettingChanging != null)
            {
                PersistentSettings.PersistentSettingChanging -= handler;
            }
        }


        /// <summary>
        /// Callback event handler for System.Configuration.SettingChangingEventArgs
        ///  See: http://msdn2.microsoft.com/en-us/library/system.configuration.settingchangingeventargs.aspx
        /// </summary>
        /// <param name="sender">Sender of the event being handled</param>
        /// <param name="e">SettingsChanging argument</param>
        void SettingChangingEventHandler(object sender, System.Configuration.SettingChangingEventArgs e)
        {
            if (PersistentSettings.PersistentSettingChanging != null)
            {
                PersistentSettings.PersistentSettingChanging(e.SettingName, e.NewValue);
            }
        }

        /// <summary>
        /// Callback event handler for System.Configuration.CancelEventArgs when doing a Save()
        /// See: http://msdn2.microsoft.com/en-us/library/system.configuration.settingssavingeventargs.aspx
        /// </summary>
        /// <param name="sender">Sender of the event being handled</param>
        /// <param name="e">SettingsSaving argument</param>
        void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
    }
}
