/*
 * Holds values shared across the administrator client in one lazily created instance: fixed
 * display and build strings, paths and session values filled in later, and byte arrays used as key
 * material elsewhere, such as msb for the workflow source encryption in DesignerCommunication.
 * Construction reads PlatformGuid from the application settings and replaces Build_Time with the
 * assembly's link time. GetFromService has to be called on its own to fill InstallPath,
 * AdministratorPath and License; until then the paths stay empty and License null.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Text;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    public class GlobalData
    {
        #region [   VARIABLES   ]

        private static GlobalData _instance = null;

        #endregion [   VARIABLES   ]

        #region [   PROPERTIES   ]

        public string Title = "FLOWSTER STUDIO - Administrator";
        public string Version = "4.8";
        public string Build_Number = "42.0";
        public string Build_Date = "18 July 2015";
        /// <summary>
        /// Overwritten in the constructor with the link time as HH:mm:ss, so this initial value is
        /// never seen after construction.
        /// </summary>
        public string Build_Time = "10:00";
        public string AccentName = "Green";

        public string InstallPath = String.Empty;
        public string AdministratorPath = String.Empty;
        public string PlatformGuid = String.Empty;
        public string WorkflowTemporaryPath = String.Empty;
        public string loggedinUser = String.Empty;
        public string loggedinDomain = String.Empty;

        public LicenseInfo License;

        public bool DebugMode = false;

        public bool LockedUnlicensedMode;

        public bool autoChange = true;

        /// <summary>
        /// -1 until set; passed unchanged to the designer as the TenantID argument.
        /// </summary>
        public int tenantId = -1;

        internal readonly string tokenVal = "<TOKEN_PLACEHOLDER>";

        public int sessionID = -1;

        public bool autoTranslate = false;

        /// <summary>
        /// Encoded as UTF-16, so each character of the string yields two bytes.
        /// </summary>
        internal readonly byte[] lsb = Encoding.Unicode.GetBytes("<LSB_KEY_PLACEHOLDER>");

        internal readonly byte[] msb = Encoding.Unicode.GetBytes("<MSB_KEY_PLACEHOLDER>");

        #endregion [   PROPERTIES   ]

        #region [   CONSTRUCTORS   ]

        protected GlobalData()
        {
            InitializeData();
        }

        #endregion [   CONSTRUCTORS   ]

        #region [   METHODS   ]

        private void InitializeData()
        {
            PlatformGuid = ConfigurationManager.AppSettings["PlatformGuid"];
            // HH gives a 24-hour clock, so a link time of 3:05:09 PM becomes 15:05:09.
            Build_Time = AssemblyHelper.GetLinkerTime(Assembly.GetExecutingAssembly()).ToString("HH:mm:ss");
        }

        public void GetFromService()
        {
            //	Path for local installation
            InstallPath = ServiceInterface.GetSettingValue(SETTING.INSTALLPATH);
            // The same Administrator folder DesignerCommunication uses to find Designer.exe while
            // a debugger is attached.
            AdministratorPath = System.IO.Path.Combine(InstallPath, "Administrator");

            this.License = ServiceInterface.GetLicense();
        }

        /// <summary>
        /// Creates the instance on first access, which also runs InitializeData, and returns it
        /// afterwards.
        /// </summary>
        public static GlobalData Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new GlobalData();
                return _instance;
            }
        }

        #endregion [   METHODS   ]
    }
}
