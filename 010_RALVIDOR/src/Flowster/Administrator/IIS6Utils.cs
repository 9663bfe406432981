using System;
using System.Linq;
using System.DirectoryServices;
using System.Net;
using System.Runtime.InteropServices;
using RALVIDOR.Flowster.Administrator.Classes;
using System.Diagnostics;

namespace RALVIDOR.Flowster.Administrator
{
    /// <summary>
    /// Class IIS6Utils.
    /// Inherited from: IUtils.
    /// </summary>
    public class IIS6Utils : IUtils
    {
        /// <summary>
        /// The iis_ web service.
        /// </summary>
        public const string IIS_WebService = "IIS://localhost/W3SVC";
        /// <summary>
        /// The iis_ app pools.
        /// </summary>
        public const string IIS_AppPools = "IIS://localhost/W3SVC/AppPools";

        /// <summary>
        /// Initializes a new instance of the <see cref="IIS6Utils"/> class.
        /// </summary>
        public IIS6Utils()
        {
            // start
            Logger.TraceEvent(TraceEventType.Information, 1, "Initialized IIS v6.0 Utils.");
        }

        /// <summary>
        /// Checks for app pool.
        /// </summary>
        /// <param name="appPoolName">Name of the app pool.</param>
        /// <returns><c>true</c> if the application pool exists, <c>false</c> otherwise.</returns>
        public bool CheckForAppPool(string appPoolName)
        {
            Logger.TraceEvent(TraceEventType.Information, 1, string.Format("Checking for application pool '{0}'.", appPoolName));
            bool appPoolExists = false;

            // get a directory entry
            DirectoryEntry appPoolEntry = GetAppPoolDirectoryEntry(IIS_AppPools, appPoolName);
            // Null means either that no pool has this name or that reading the metabase failed,
            // which the lookup logs and swallows.
            if (appPoolEntry != null)
            {
                // the application pool exists
                Logger.TraceEvent(TraceEventType.Information, 1, string.Format("Application pool '{0}' exists.", appPoolName));
                appPoolExists = true;
            }
            else
            {
                Logger.TraceEvent(TraceEventType.Information, 1, string.Format("Application pool '{0}' does not exist.", appPoolName));
            }

            return appPoolExists;
        }

        /// <summary>
        /// Checks for site.
        /// </summary>
        /// <param name="siteName">Name of the site.</param>
        /// <returns><c>true</c> if the site exists, <c>false</c> otherwise.</returns>
        public bool CheckForSite(string siteName)
        {
            Logger.TraceEvent(TraceEventType.Information, 1, string.Format("Checking for site '{0}'.", siteName));
            bool siteExists = false;

            // get a directory entry
            DirectoryEntry siteEntry = GetWebServerDirectoryEntry(IIS_WebService, siteName);
            // Null when no IIsWebServer entry has a ServerComment equal to siteName.
            if (siteEntry != null)
            {
                // the web server exists
                Logger.TraceEvent(TraceEventType.Information, 1, string.Format("Site '{0}' exists.", siteName));
                siteExists = true;
            }
            else
            {
                Logger.TraceEvent(TraceEventType.Information, 1, string.Format("Site '{0}' does not exist.", siteName));
            }

            return siteExists;
        }

        /// <summary>
        /// Creates the app pool.
        /// </summary>
        /// <param name="appPoolName">Name of the app pool.</param>
        /// <param name="password">The password.</param>
        public void CreateAppPool(string appPoolName, string password)
        {
            // log
            Logger.TraceEvent(TraceEventType.Information, 1, string.Format("Creating application pool '{0}'.", appPoolName));

            // create the application pool
            DirectoryEntry appPools = new DirectoryEntry(IIS_AppPools);
            try
            {
                // add a new application pool
                DirectoryEntry appPool = appPools.Children.Add(appPoolName, "IIsApplicationPool");
                appPool.Properties["ManagedPipelineMode"].Value = 0; // Integrated mode
                appPool.CommitChanges();
                Logger.TraceEvent(TraceEventType.Information, 1, string.Format("Created application pool '{0}'.", appPoolName));
            }
            catch (COMException comEx)
            {
                // Only the already-exists error is handled, and only as a warning. Any other COM
                // error code is also caught here, so the method ends with no log entry and no
                // exception reaches the caller.
                if (comEx.ErrorCode == -2147024713) // 0x800700b7 == already exists
                {
                    // already exists
                    DirectoryEntry appPool = appPools.Children.Find(appPoolName, "IIsApplicationPool");
                    Logger.TraceEvent(TraceEventType.Warning, 2, string.Format("Application pool with same name already exists: '{0}'.", appPoolName));
                }
            }
        }

        /// <summary>
        /// Creates the site.
        /// </summary>
        /// <param name="siteName">Name of the site.</param>
        /// <param name="portNumber">The port number.</param>
        /// <param name="appPoolName">Name of the app pool.</param>
        /// <param name="physicalPath">The physical path.</param>
        /// <returns>System.Int32.</returns>
        public int CreateSite(string siteName, string portNumber, string appPoolName, string physicalPath)
        {
            // log
            Logger.TraceEvent(TraceEventType.Information, 1, string.Format("Creating site '{0}'.", siteName));

            // get the next id
            int siteId = GetNextAvailableSiteID(IIS_WebService);

            // create web entry
            DirectoryEntry rootEntry = new DirectoryEntry(IIS_WebService);
            // The new entry is named by its numeric id. GetWebServerDirectoryEntry and
            // GetNextAvailableSiteID parse that name back with Convert.ToInt32.
            DirectoryEntry newSite = rootEntry.Children.Add(siteId.ToString(), "IIsWebServer");

            // ip address array
            IPAddress[] addrArray = Dns.GetHostAddresses(Environment.MachineName);

            // bindings
            newSite.Properties["ServerBindings"].Value = new object[] { addrArray[1].ToString() + ":" + portNumber + ":" };

            // comments
            newSite.Properties["ServerComment"].Value = siteName;

            // app pool
            newSite.Properties["AppPoolId"].Value = appPoolName;

            // auto start
            newSite.Properties["ServerAutoStart"].Value = true;

            // server size (1 - small)
            newSite.Properties["ServerSize"].Value = 1;

            // commit the site
            newSite.CommitChanges();

            // create the site folder and folder on file system
            CreateVirtualDirectory(IIS_WebService, siteId, appPoolName, physicalPath);

            // log
            Logger.TraceEvent(TraceEventType.Information, 1, string.Format("Created site '{0}'.", siteName));

            // The returned id is the metabase entry name of the new site.
            return siteId;
        }

        /// <summary>
        /// Deletes the app pool.
        /// </summary>
        /// <param name="appPoolName">Name of the app pool.</param>
        public void DeleteAppPool(string appPoolName)
        {
            // log
            Logger.TraceEvent(TraceEventType.Information, 1, string.Format("Deleting application pool '{0}'.", appPoolName));

            // find the app pool
            DirectoryEntry appPoolEntry = GetAppPoolDirectoryEntry(IIS_AppPools, appPoolName);
            if (appPoolEntry == null)
            {
                // A missing pool is not treated as an error, and nothing is logged.
                return; // cannot find
            }

            // Only InvalidOperationException is caught and logged. Other exceptions from
            // DeleteTree reach the caller.
            try
            {
                // delete app pool
                appPoolEntry.DeleteTree();

                // log
                Logger.TraceEvent(TraceEventType.Information, 1, string.Format("Deleted application pool {0}.", appPoolName));
            }
            catch (InvalidOperationException invalidOpEx)
            {
                Logger.TraceEvent(TraceEventType.Error, 3, invalidOpEx.Message);
            }
        }

        /// <summary>
        /// Deletes the site.
        /// </summary>
        /// <param name="siteName">Name of the site.</param>
        /// <param name="sitePath">The site path.</param>
        public void DeleteSite(string siteName, string sitePath)
        {
            Logger.TraceEvent(TraceEventType.Information, 1, string.Format("Deleting site '{0}'.", siteName));

            // find the site
            DirectoryEntry siteEntry = GetWebServerDirectoryEntry(IIS_WebService, siteName);
            if (siteEntry == null)
            {
                // A missing site ends the method before the folder cleanup, so any folder for that
                // name stays on disk.
                return; // cannot find
            }

            // DeleteTree also removes child entries such as the Root virtual directory. An
            // InvalidOperationException is only logged, and the folder below is still deleted.
            try
            {
                // delete site
                siteEntry.DeleteTree();

                // log
                Logger.TraceEvent(TraceEventType.Information, 1, string.Format("Deleted web server '{0}'.", siteName));
            }
            catch (InvalidOperationException invalidOpEx)
            {
                Logger.TraceEvent(TraceEventType.Error, 3, invalidOpEx.Message);
            }

            // delete the folder and all file on the file system
            string webPath = System.IO.Path.Combine(string.Format(@"{0}\", GlobalData.Instance.InstallPath), siteName);

            // delete any existing web path
            if (System.IO.Directory.Exists(webPath))
            {
                // The folder removed is InstallPath\siteName with everything under it. An
                // IOException is logged and not rethrown.
                try
                {
                    System.IO.Directory.Delete(webPath, true);
                }
                catch (System.IO.IOException ioEx)
                {
                    Logger.TraceEvent(TraceEventType.Error, 3, ioEx.Message);
                }
            }
        }

        /// <summary>
        /// Gets the site port.
        /// </summary>
        /// <param name="siteName">Name of the site.</param>
        /// <returns>System.String.</returns>
        public string GetSitePort(string siteName)
        {
            // log
            Logger.TraceEvent(TraceEventType.Information, 1, string.Format("Retrieving port number for site '{0}'.", siteName));

            // An empty string is returned when the site is not found.
            string portNumber = string.Empty;

            // find the site
            DirectoryEntry siteEntry = GetWebServerDirectoryEntry(IIS_WebService, siteName);
            if (siteEntry == null)
            {
                return portNumber; // cannot find
            }

            portNumber = siteEntry.Properties["ServerBindings"][0].ToString().Split(':')[1];
            Logger.TraceEvent(TraceEventType.Information, 1, string.Format("Port number for site '{0}' is {1}.", siteName, portNumber));
            return portNumber;
        }

        /// <summary>
        /// Changes the site binding information.
        /// </summary>
        /// <param name="siteName">Name of the site.</param>
        /// <param name="portNumber">The port number.</param>
        public void ChangeSiteBindingInformation(string siteName, string portNumber)
        {
            // log
            Logger.TraceEvent(TraceEventType.Information, 1, string.Format("Changing port number for site '{0}'.", siteName));

            // find the site
            DirectoryEntry siteEntry = GetWebServerDirectoryEntry(IIS_WebService, siteName);
            // Precondition: the site exists. For an unknown name siteEntry is null and this line
            // throws NullReferenceException.
            PropertyValueCollection bindings = siteEntry.Properties["ServerBindings"];
            object[] array = new object[bindings.Count];
            for (int i = 0; i < bindings.Count; i++)
            {
                // Each binding keeps its host header and any IP it has; only the port is replaced.
                // An empty IP becomes "*", so ":80:www" turns into "*:8080:www" for port 8080.
                string[] item = bindings[i].ToString().Split(':');
                if (string.IsNullOrEmpty(item[0].ToString()))
                {
                    item[0] = "*"; // * - All unassigned
                }
                item[1] = portNumber;
                string obj = string.Join(":", item);
                array[i] = obj;
            }

            // The whole multi-valued property is replaced at once, with the same number of
            // bindings in the same order. Nothing is saved until CommitChanges.
            siteEntry.Properties["ServerBindings"].Value = array;
            siteEntry.CommitChanges();
            Logger.TraceEvent(TraceEventType.Information, 1, string.Format("Port number for site '{0}' is now '{1}'.", siteName, portNumber));
        }

        /// <summary>
        /// Gets the web server directory entry.
        /// </summary>
        /// <param name="metabasePath">The metabase path.</param>
        /// <param name="name">The name.</param>
        private DirectoryEntry GetWebServerDirectoryEntry(string metabasePath, string name)
        {
            // result
            DirectoryEntry result = null;

            // get virtual server instances from IIS metabase
            DirectoryEntry instancesEntry = new DirectoryEntry(metabasePath);

            // for each instance
            foreach (DirectoryEntry instance in instancesEntry.Children)
            {
                // only examine 'web server' schemas
                if (instance.SchemaClassName == "IIsWebServer")
                {
                    try
                    {
                        // get the id
                        int id = Convert.ToInt32(instance.Name);

                        // get the instance under this entry
                        result = new DirectoryEntry(string.Format("{0}/{1}", metabasePath, id));

                        // always get properties... it can be slow
                        if (result.Properties["ServerComment"].Value.ToString() == name)
                        {
                            return result;
                        }
                        else
                        {
                            // Reset so that a non-matching last entry is not returned as the
                            // result.
                            result = null;
                        }
                    }
                    catch (FormatException formatEx)
                    {
                        Logger.TraceEvent(TraceEventType.Warning, 2, formatEx.Message);
                    }
                }
            }

            // Null when no web server's ServerComment equals the name.
            return result;
        }

        /// <summary>
        /// Gets the application pool directory entry.
        /// </summary>
        /// <param name="metabasePath">The metabase path.</param>
        /// <param name="name">The name.</param>
        private DirectoryEntry GetAppPoolDirectoryEntry(string metabasePath, string name)
        {
            try
            {
                // get virtual server instances from IIS metabase
                DirectoryEntry instancesEntry = new DirectoryEntry(metabasePath);

                // for each instance
                foreach (DirectoryEntry instance in instancesEntry.Children)
                {
                    // only examine 'app pool' schemas
                    if (instance.Name == name && instance.SchemaClassName == "IIsApplicationPool")
                    {
                        return instance;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a metabase path that cannot be bound, is logged and
                // treated as not found. CheckForAppPool then returns false and DeleteAppPool does
                // nothing.
                Logger.TraceEvent(TraceEventType.Error, 3, ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Returns one more than the highest numeric site id, so gaps are never reused: ids 1, 3
        /// and 7 give 8. With no web server entries the result is 0.
        /// </summary>
        private int GetNextAvailableSiteID(string metabasePath)
        {
            // log
            Logger.TraceEvent(TraceEventType.Information, 1, string.Format("Checking for next available site id."));

            // set result
            int siteID = 0;
            Logger.TraceEvent(TraceEventType.Information, 1, string.Format("Initial site ID is '{0}'.", siteID));

            // get virtual server instances from IIS metabase
            DirectoryEntry instancesEntry = new DirectoryEntry(metabasePath);
            Logger.TraceEvent(TraceEventType.Information, 1, string.Format("Start search at metabase path '{0}'.", metabasePath));

            // for each instance
            foreach (DirectoryEntry instance in instancesEntry.Children)
            {
                Logger.TraceEvent(TraceEventType.Information, 1, string.Format("Found metabase child '{0}' with schema class name '{1}'.", instance.Name, instance.SchemaClassName));

                // only examine 'web server' schemas
                if (instance.SchemaClassName == "IIsWebServer")
                {
                    try
                    {
                        // get the id
                        int id = Convert.ToInt32(instance.Name);
                        Logger.TraceEvent(TraceEventType.Information, 1, string.Format("Try to convert the name to id: '{0}'.", id));
                        // Entries come in metabase order, not sorted, so a running maximum has to
                        // be kept rather than the last id seen.
                        if (id >= siteID)
                        {
                            // increment
                            siteID = id + 1;
                            Logger.TraceEvent(TraceEventType.Information, 1, string.Format("The site ID is now '{0}'.", siteID));
                        }
                    }
                    catch (FormatException formatEx)
                    {
                        Logger.TraceEvent(TraceEventType.Error, 3, formatEx.Message);
                        Logger.TraceEvent(TraceEventType.Error, 3, string.Format("Metabase path: '{0}'. Could not convert 'Name' = '{1}' to Int32.", metabasePath, instance.Name));
                    }
                }
            }

            Logger.TraceEvent(TraceEventType.Information, 1, string.Format("Next available site id is '{0}'", siteID));

            return siteID;
        }

        /// <summary>
        /// Creates the virtual directory.
        /// </summary>
        /// <param name="metabasePath">The metabase path.</param>
        /// <param name="id">The id.</param>
        /// <param name="appPoolName">Name of the app pool.</param>
        /// <param name="physicalPath">The physical path.</param>
        private void CreateVirtualDirectory(string metabasePath, int id, string appPoolName, string physicalPath)
        {
            // log
            Logger.TraceEvent(TraceEventType.Information, 1, string.Format("Creating virtual directory at path '{0}'.", physicalPath));

            // file folder
            System.IO.Directory.CreateDirectory(physicalPath);

            // http server component of IIS metabase
            DirectoryEntry site = new DirectoryEntry(metabasePath);

            // web server's root
            DirectoryEntry vdir = site.Children.Add("Root", "IIsWebVirtualDir");

            // physical path
            vdir.Properties["Path"][0] = physicalPath; // where app is relative to root of webiste

            // default doc
            vdir.Properties["EnableDefaultDoc"][0] = true;  // enable default document

            // configure as a root application
            vdir.Properties["AppIsolated"][0] = 2;  // configures root an for high isolation IIS 6.0

            // enable access
            vdir.Properties["AccessRead"][0] = true;  // enable read
            vdir.Properties["AccessWrite"][0] = false;  // disable write
            vdir.Properties["AccessScript"][0] = true;  // enable script application

            // access flags
            vdir.Properties["AccessFlags"].Value = 513;

            // application root for the virtual directory
            vdir.Properties["AppRoot"][0] = "/LM/W3SVC/" + id.ToString() + "/Root";

            // app pool id
            vdir.Properties["AppPoolId"].Value = appPoolName;

            // security, default NTLM and Anonymous
            vdir.Properties["AuthNTLM"][0] = true;       // NTLM
            vdir.Properties["AuthAnonymous"][0] = true;  // anonymous authentication

            // save changes
            vdir.CommitChanges();

            // log
            Logger.TraceEvent(TraceEventType.Information, 1, string.Format("Created virtual directory at path '{0}'.", physicalPath));
        }
    }
}
