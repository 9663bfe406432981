/*
 * Holds designer-wide session and build information in one lazily created instance. The first read
 * of Instance runs the constructor, which loads PlatformGuid from the mapped configuration file;
 * the remaining members start at their defaults or hard-coded build values and are changed through
 * their public or internal setters.
 */
using RALVIDOR.Flowster.Designer.Services;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Licenses;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.Designer.Classes
{
    public class GlobalData
    {
        private static GlobalData _instance;
        /// <summary>
        /// Protected, so instances come only from Instance or from a derived class.
        /// </summary>
        protected GlobalData()
        {
            InitializeData();
        }
        private void InitializeData()
        {
            PlatformGuid = new ConfigManagerValueSetting()["PlatformGuid"];
        }
        #region Properties

        private static readonly SettingsService _settingsService = new SettingsService();
        public static GlobalData Instance
        {
            get
            {
                // Later reads return the stored object, so the configuration is read only on first
                // access.
                if (_instance == null)
                {
                    _instance = new GlobalData();
                }
                return _instance;
            }
        }
        public bool DebugMode;
        public bool LockedUnlicensedMode;
        public string CentralizedStorage { get; set; }
        public string ExecutionGUID { get; set; }

        public string LoggedInUser = string.Empty;
        public string LoggedInDomain = string.Empty;
        public LicenseInfo License { get; internal set; }
        public string Title = "FLOWSTER STUDIO - Designer";
        public string Version = "5.5.3";
        public string Build_Number = "0";
        public string Build_Date = "20 Sep 2025";
        public string Build_Time = "09:30";
        public string AccentName { get; internal set; }
        public string EngineGuid { get; internal set; }
        /// <summary>
        /// Empty until the constructor replaces it with the configured value, which is itself empty
        /// when the key is missing.
        /// </summary>
        public string PlatformGuid = string.Empty;
        public string WorkflowTemporaryPath = string.Empty;
        public int UserId { get; internal set; }
        public List<int> WindowsExecutionGroups = new List<int>();
        #endregion
    }
}
