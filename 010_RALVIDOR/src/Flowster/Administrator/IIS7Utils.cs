using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Web.Administration;
using RALVIDOR.Flowster.Administrator.Classes;
using NCalc;
using System.Diagnostics;
using System.DirectoryServices;
using System.Net.Sockets;
using System.Net;

namespace RALVIDOR.Flowster.Administrator
{
    /// <summary>
    /// Class IIS7Utils.
    /// Inherited from: IUtils.
    /// </summary>
    public class IIS7Utils : IUtils
    {
        #region Private/Protected Instance Fields
        /// <summary>
        /// Replaced with a new instance in CreateSite and DeleteSite, which rereads the server
        /// configuration. The other methods use whichever instance is current at call time.
        /// </summary>
        Microsoft.Web.Administration.ServerManager _serverManager;
        #endregion
        #region Private Class Fields
        /// <summary>
        /// Static, so one counter is shared by all instances and keeps growing for the life of the
        /// process. Each trace call takes the next value as its event id, while IO errors use the
        /// fixed id 131313.
        /// </summary>
        private static int _index = 1;
        #endregion
        #region Constructors and Destructors
        // ---------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="IIS7Utils"/> class.
        /// </summary>
        public IIS7Utils()
        {
            // create the server manager
            _serverManager = new ServerManager();

            // log
            Logger.TraceEvent(TraceEventType.Information, _index++, "Initialized IIS v7.0 Utils.");
        }
        #endregion Constructors and Destructors
        #region Instance Methods
        // ---------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Checks for app pool.
        /// </summary>
        /// <param name="appPoolName">Name of the app pool.</param>
        /// <returns><c>true</c> if the application pool exists, <c>false</c> otherwise.</returns>
        public bool CheckForAppPool(string appPoolName)
        {
            // log
            Logger.TraceEvent(TraceEventType.Information, _index++, string.Format("Checking for application pool '{0}'.", appPoolName));

            // chech for app pool
            bool appPoolExists = false;
            // The name indexer returns null, not an exception, when no pool has that name.
            if (_serverManager.ApplicationPools[appPoolName] != null)
            {
                Logger.TraceEvent(TraceEventType.Information, _index++, string.Format("Application pool '{0}' exists.", appPoolName));

                // already exists
                appPoolExists = true;
            }
            else
            {
                Logger.TraceEvent(TraceEventType.Information, _index++, string.Format("Application pool '{0}' does not exist.", appPoolName));
            }

            return appPoolExists;
        }

        // ---------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Checks for site.
        /// </summary>
        /// <param name="siteName">Name of the site.</param>
        /// <returns><c>true</c> if the site exists, <c>false</c> otherwise.</returns>
        public bool CheckForSite(string siteName)
        {
            // log
            Logger.TraceEvent(TraceEventType.Information, _index++, string.Format("Checking for site '{0}'.", siteName));

            // check for site
            bool siteExists = false;
            // Returns null, not an exception, when no site has that name.
            if (_serverManager.Sites[siteName] != null)
            {
                // log
                Logger.TraceEvent(TraceEventType.Information, _index++, string.Format("Site '{0}' exists.", siteName));

                // the web server exists
                siteExists = true;
            }
            else
            {
                // log
                Logger.TraceEvent(TraceEventType.Information, _index++, string.Format("Site '{0}' does not exist.", siteName));
            }

            return siteExists;
        }

        // ---------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Creates the app pool.
        /// </summary>
        /// <param name="name">Name of the app pool.</param>
        /// <param name="password">The password.</param>
        public void CreateAppPool(string name, string password)
        {
            // log
            Logger.TraceEvent(TraceEventType.Information, _index++, string.Format("Creating application pool '{0}'.", name));

            // ---------------------------------------------
            // add an application pool
            // ---------------------------------------------
            ApplicationPool appPool = _serverManager.ApplicationPools.Add(name);

            // configure the application pool
            // Integrated mode has many benefits over classic mode, therefore 
            // it is the default pipeline mode starting with IIS 7.0.
            appPool.ManagedPipelineMode = ManagedPipelineMode.Integrated;
            // SpecificUser makes the pool run under the account set below: the domain and user
            // running this tool, with the caller-supplied password.
            appPool.ProcessModel.IdentityType = ProcessModelIdentityType.SpecificUser;
            appPool.AutoStart = true;
            // Allows 32-bit components to load when the host is 64-bit Windows.
            appPool.Enable32BitAppOnWin64 = true;
            // The worker process shuts down only after 30 days without requests, so the service
            // stays loaded between calls.
            appPool.ProcessModel.IdleTimeout = TimeSpan.FromDays(30);  // 30 days
            appPool.ProcessModel.UserName = Environment.UserDomainName + @"\" + Environment.UserName;
            appPool.ProcessModel.Password = password;
            // Pins the pool to the .NET 4 runtime.
            appPool.ManagedRuntimeVersion = @"v4.0";

            // commit the application pool
            _serverManager.CommitChanges();

            // log
            Logger.TraceEvent(TraceEventType.Information, _index++, string.Format("Created application pool '{0}'.", name));
        }

        // ---------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Creates the site.
        /// </summary>
        /// <param name="siteName">Name of the site.</param>
        /// <param name="portNumber">The port number.</param>
        /// <param name="appPoolName">Name of the app pool.</param>
        /// <returns>System.Int32.</returns>
        public int CreateSite(string siteName, string portNumber, string appPoolName, string physicalPath)
        {
            // log
            Logger.TraceEvent(TraceEventType.Information, _index++, string.Format("Creating site '{0}'.", siteName));

            // create web path if needed
            string webPath = physicalPath;

            // delete any existing web path
            if (System.IO.Directory.Exists(webPath))
            {
                // Any existing folder at physicalPath is deleted with all its content before the
                // site is recreated. An IOException is only logged, and creation continues.
                try
                {
                    System.IO.Directory.Delete(webPath, true);
                    Logger.TraceEvent(TraceEventType.Information, _index++, string.Format("Deleted site path '{0}'.", webPath));
                }
                catch (System.IO.IOException ioEx)
                {
                    Logger.TraceEvent(TraceEventType.Error, 131313, ioEx.Message);
                }
            }

            // create path
            System.IO.Directory.CreateDirectory(webPath);

            // Web.config solution file
            string webConfigSolutionFile = System.IO.Path.Combine(GlobalData.Instance.AdministratorPath, @"WebServiceTemplate\web.config");
            // File.Copy does not overwrite. If the delete above failed and a web.config is still
            // there, this throws IOException. The template is read from
            // AdministratorPath\WebServiceTemplate.
            System.IO.File.Copy(webConfigSolutionFile, System.IO.Path.Combine(webPath, "web.config"));

            // ip address array
            IPAddress[] addrArray = Dns.GetHostAddresses(Environment.MachineName);
            string ipAddress = string.Empty;
            foreach (IPAddress ip in addrArray)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    ipAddress = string.Format("{0}:{1}:", ip.ToString(), portNumber);
                    break;
                }
            }

            // create the server manager
            _serverManager = new ServerManager();

            // get the site by name
            Microsoft.Web.Administration.Site siteFound = _serverManager.Sites[siteName];
            // Site names must be unique, so a site with the same name is removed and committed
            // first. An existing site is therefore replaced rather than causing a failure.
            if (siteFound != null)
            {
                // remove the site
                _serverManager.Sites.Remove(siteFound);
                _serverManager.CommitChanges();
            }

            // add a new site, and set binding information
            Microsoft.Web.Administration.Site site = _serverManager.Sites.Add(siteName, "http", ipAddress, webPath);
            // Sets the pool for the root application that Sites.Add creates together with the
            // site.
            site.ApplicationDefaults.ApplicationPoolName = appPoolName;
            site.ServerAutoStart = true;

            // commit all
            _serverManager.CommitChanges();

            // add default doc - service
            using (DirectoryEntry virtualDirEntry = new DirectoryEntry(string.Format(@"IIS://Localhost/W3SVC/{0}/root", (int)_serverManager.Sites[siteName].Id)))
            {
                // The default document is set through the metabase path, addressed by the new
                // site's id. That entry exists only after the commit above, so this step must stay
                // after it.
                virtualDirEntry.Properties["DefaultDoc"].Value = "service.asmx";
                virtualDirEntry.CommitChanges();
            }

            // log
            Logger.TraceEvent(TraceEventType.Information, _index++, string.Format("Created web server '{0}' at '{1}.", siteName, webPath));
            // Returns the id the server assigned, read back by name after the commit.
            return (int)_serverManager.Sites[siteName].Id;
        }

        // ---------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Deletes the app pool.
        /// </summary>
        /// <param name="appPoolName">Name of the app pool.</param>
        public void DeleteAppPool(string appPoolName)
        {
            // log
            Logger.TraceEvent(TraceEventType.Information, _index++, string.Format("Deleting application pool '{0}'.", appPoolName));

            // get the app pool
            ApplicationPool appPool = _serverManager.ApplicationPools[appPoolName];
            if (appPool == null)
            {
                // not present
                Logger.TraceEvent(TraceEventType.Information, _index++, string.Format("Application pool '{0}' could not be found.", appPoolName));

                // done
                return;
            }

            // remove the app pool
            _serverManager.ApplicationPools.Remove(appPool);
            // Removal takes effect only on commit. Sites that still name this pool are not changed
            // here.
            _serverManager.CommitChanges();

            // log
            Logger.TraceEvent(TraceEventType.Information, _index++, string.Format("Deleted application pool '{0}'.", appPoolName));
        }

        // ---------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Deletes the site.
        /// </summary>
        /// <param name="siteName">Name of the site.</param>
        /// <param name="sitePath">The site path.</param>
        public void DeleteSite(string siteName, string sitePath)
        {
            // log
            Logger.TraceEvent(TraceEventType.Information, _index++, string.Format("Deleting site '{0}'.", siteName));

            // create the server manager
            _serverManager = new ServerManager();

            // get the site by name
            Microsoft.Web.Administration.Site siteFound = null;
            try
            {
                // Reading the sites collection can throw, for example when the configuration
                // cannot be loaded. The error is logged and shown in a modal message box, and the
                // method returns without deleting anything.
                siteFound = _serverManager.Sites[siteName];
            }
            catch (Exception exception)
            {
                Logging.LogException(exception, "IIS7Utils.DeleteSite()");
                System.Windows.MessageBox.Show(LMC.Word["MG126", LMC.TranslateTypes.UpperFirstLetters] + exception.Message, LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], System.Windows.MessageBoxButton.OK);
                return;
            }
            if (siteFound == null)
            {
                // not present
                Logger.TraceEvent(TraceEventType.Information, _index++, string.Format("Site '{0}' could not be found.", siteName));

                // done
                return;
            }

            // remove the site
            _serverManager.Sites.Remove(siteFound);
            // The site removal is committed before the folder is touched, so a failed folder
            // delete leaves the files on disk but not the site.
            _serverManager.CommitChanges();

            // delete the folder and all file on the file system
            string webPath = sitePath;

            // delete any existing web path
            if (System.IO.Directory.Exists(webPath))
            {
                try
                {
                    System.IO.Directory.Delete(webPath, true);
                    Logger.TraceEvent(TraceEventType.Information, _index++, string.Format("Deleted site path '{0}'.", webPath));
                }
                catch (System.IO.IOException ioEx)
                {
                    Logger.TraceEvent(TraceEventType.Error, 131313, ioEx.Message);
                    // This early return only skips the final log entry; the site has already been
                    // removed.
                    return;
                }
            }

            // log
            Logger.TraceEvent(TraceEventType.Information, _index++, string.Format("Deleted site '{0}'.", siteName));
        }

        // ---------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Gets the site port.
        /// </summary>
        /// <param name="siteName">Name of the site.</param>
        /// <returns>System.String.</returns>
        public string GetSitePort(string siteName)
        {
            // log
            Logger.TraceEvent(TraceEventType.Information, _index++, string.Format("Retrieving port number for site '{0}'.", siteName));

            string portNumber = string.Empty;
            // Precondition: the site exists and has at least one binding, otherwise this throws.
            // Only the first binding's port is returned, for example "8080" for "*:8080:".
            portNumber = _serverManager.Sites[siteName].Bindings[0].EndPoint.Port.ToString();

            // log
            Logger.TraceEvent(TraceEventType.Information, _index++, string.Format("Port number for site '{0}' is {1}.", siteName, portNumber));
            return portNumber;
        }

        // ---------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Changes the site binding information.
        /// </summary>
        /// <param name="siteName">Name of the site.</param>
        /// <param name="portNumber">The port number.</param>
        public void ChangeSiteBindingInformation(string siteName, string portNumber)
        {
            // log
            Logger.TraceEvent(TraceEventType.Information, _index++, string.Format("Changing port number for site '{0}'.", siteName));

            // Precondition: the site exists. For an unknown name the indexer returns null and this
            // line throws NullReferenceException.
            BindingCollection bindings = _serverManager.Sites[siteName].Bindings;

            // ip address array
            IPAddress[] addrArray = Dns.GetHostAddresses(Environment.MachineName);

            // Every existing binding, including any host header or https binding, is dropped and
            // replaced by a single http binding on the new port.
            bindings.Clear();
            bindings.Add(string.Format("{0}:{1}:", addrArray[1].ToString(), portNumber), "http");

            // commit all
            _serverManager.CommitChanges();

            // log
            Logger.TraceEvent(TraceEventType.Information, _index++, string.Format("Port number for site '{0}' is now '{1}'.", siteName, portNumber));
        }
        #endregion
    }

    /// <summary>
    /// Selects the IIS utilities matching the installed IIS version.
    /// </summary>
    public static class IISUtils
    {
        #region Implementation of Private Class Fields
        /// <summary>
        /// Chosen once by the static constructor. Every public method of this class delegates to
        /// it.
        /// </summary>
        private static IUtils _utilsStrategy;
        #endregion
        
        #region Static Constructors
        // ---------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Initializes static members of the <see cref="IISUtils"/> class.
        /// </summary>
        static IISUtils()
        {
            // Only a detected version 6 selects IIS6Utils. Version 7, Unknown and any other major
            // version all fall through to IIS7Utils.
            switch (IISUtils.GetIISVersion())
            {
                case IISVersionEnum.v6:
                    {
                        _utilsStrategy = new IIS6Utils();
                        break;
                    }
                default:
                    {
                        _utilsStrategy = new IIS7Utils();
                        break;
                    }
            }
        }
        #endregion
        
        #region Class Methods
        // ---------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Checks for app pool.
        /// </summary>
        /// <param name="appPoolName">Name of the app pool.</param>
        /// <returns><c>true</c> if the application pool exists, <c>false</c> otherwise.</returns>
        public static bool CheckForAppPool(string appPoolName)
        {
            return _utilsStrategy.CheckForAppPool(appPoolName);
        }

        // ---------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Checks for site.
        /// </summary>
        /// <param name="siteName">Name of the site.</param>
        /// <returns><c>true</c> if the site exists, <c>false</c> otherwise.</returns>
        public static bool CheckForSite(string siteName)
        {
            return _utilsStrategy.CheckForSite(siteName);
        }

        // ---------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Gets the version of IIS installed on this machine.
        /// </summary>
        /// <returns>IISVersionEnum.</returns>
        public static IISVersionEnum GetIISVersion()
        {
            IISVersionEnum iisVersion = IISVersionEnum.Unknown;

            // find the version
            Microsoft.Win32.RegistryKey subKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\W3SVC\\Parameters", false);
            // The W3SVC Parameters key is tried first, then InetStp. If neither exists, the
            // version is Unknown.
            if (subKey == null)
            {
                // alternate key
                subKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\InetStp", false);

                if (subKey == null)
                {
                    // unknown!
                    return iisVersion;
                }
            }

            // get version
            string majorVersion = subKey.GetValue("MajorVersion", "0").ToString();
            string minorVersion = subKey.GetValue("MinorVersion", "0").ToString();

            // convert to enum
            if (majorVersion == "6")
            {
                // The value is compared as text, so only major versions "6" and "7" map to an enum
                // value. A missing value defaults to "0" and gives Unknown.
                iisVersion = IISVersionEnum.v6;
            }
            else if (majorVersion == "7")
            {
                iisVersion = IISVersionEnum.v7;
            }

            // close key
            subKey.Close();
            return iisVersion;
        }

        // ---------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Gets the site port.
        /// </summary>
        /// <param name="siteName">Name of the site.</param>
        /// <returns>System.String.</returns>
        public static string GetSitePort(string siteName)
        {
            return _utilsStrategy.GetSitePort(siteName);
        }

        // ---------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Creates the app pool.
        /// </summary>
        /// <param name="appPoolName">Name of the app pool.</param>
        /// <param name="password">The password.</param>
        public static void CreateAppPool(string appPoolName, string password)
        {
            _utilsStrategy.CreateAppPool(appPoolName, password);
        }

        // ---------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Creates the site.
        /// </summary>
        /// <param name="siteName">Name of the site.</param>
        /// <param name="portNumber">The port number.</param>
        /// <param name="appPoolName">Name of the app pool.</param>
        /// <param name="physicalPath">The physical path.</param>
        /// <returns>System.Int32.</returns>
        public static int CreateSite(string siteName, string portNumber, string appPoolName, string physicalPath)
        {
            return _utilsStrategy.CreateSite(siteName, portNumber, appPoolName, physicalPath);
        }

        // ---------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Changes the site binding information.
        /// </summary>
        /// <param name="siteName">Name of the site.</param>
        /// <param name="portNumber">The port number.</param>
        public static void ChangeSiteBindingInformation(string siteName, string portNumber)
        {
            _utilsStrategy.ChangeSiteBindingInformation(siteName, portNumber);
        }

        // ---------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Deletes the site.
        /// </summary>
        /// <param name="siteName">Name of the site.</param>
        public static void DeleteSite(string siteName, string sitePath)
        {
            _utilsStrategy.DeleteSite(siteName, sitePath);
        }

        // ---------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Deletes the app pool.
        /// </summary>
        /// <param name="appPoolName">Name of the app pool.</param>
        public static void DeleteAppPool(string appPoolName)
        {
            _utilsStrategy.DeleteAppPool(appPoolName);
        }
        #endregion
    }

}
