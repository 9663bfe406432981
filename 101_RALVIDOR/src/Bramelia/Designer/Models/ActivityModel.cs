/*
 * Wraps a workflow activity Type for the designer toolbox, reading its display name, icon,
 * description, argument lists, vendor version and documentation link from attributes and
 * reflection. The constructor sets the display name first, then loads the icon, then reads toolbox
 * visibility and tree path. The display name must come before the icon because an icon load
 * failure reports it. Description, argument, vendor version and more-info values are recomputed on
 * every property read rather than cached. The more-info link depends on whether the constructor
 * found a tree path.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Designer.Classes;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.Designer.Models
{
    public class ActivityModel : ActivityGroupModel
    {
        #region Properties
        private const string CommonAssemblyName = "TalveNix.Common";

        private Type _activityType;
        private string _designerIconName;
        private string _displayName;
        public string DisplayName
        {
            get { return _displayName; }
        }
        private string _description = "";
        private string _inArguments = "";
        private string _outArguments = "";
        private string _moreInfo;
        private string _vendorVersion;
        private string _treePath;
        private bool _show;
        /// <summary>
        /// Created at field initialization so SetActivityIcon can run one BeginInit/EndInit pass on
        /// it, either from a resource stream or from the default pack URI.
        /// </summary>
        private BitmapImage _icon = new BitmapImage();
        public BitmapImage Icon
        {
            get { return _icon; }
        }

        public string Name
        {
            get { return _activityType.Name; }
        }

        public string Description
        {
            get
            {
                _description = GetActvityDescription();

                return _description;
            }
        }

        public string InArguments
        {
            get
            {
                _inArguments = GetActvityInArguments();

                return _inArguments;
            }
        }

        public string OutArguments
        {
            get
            {
                _outArguments = GetActvityOutArguments();

                return _outArguments;
            }
        }

        public string MoreInfo
        {
            get
            {
                // Fills _moreInfo from one of the assembly-name branches or from the MoreInfo
                // attribute; a blank result, such as a tree-path activity without that attribute,
                // falls back to the default link below.
                GetMoreInfo();

                if (string.IsNullOrWhiteSpace(_moreInfo))
                {
                    _moreInfo = "https://activity-docs.example/wiki/activity-library";
                }

                return _moreInfo;
            }
        }

        public string VendorVersion
        {
            get
            {
                _vendorVersion = GetActivityVendorVersion();

                // A null value from the attribute is turned into an empty string, so this property
                // never returns null.
                if (string.IsNullOrWhiteSpace(_vendorVersion))
                {
                    _vendorVersion = "";
                }

                return _vendorVersion;
            }
        }

        public string TreePath
        {
            get { return _treePath; }
        }

        public bool Show
        {
            get { return _show; }
        }

        public Type Activity
        {
            get { return _activityType; }
        }

        public string DesignerIconName
        {
            get { return _designerIconName; }
            set { _designerIconName = value; }
        }
        #endregion

        public ActivityModel(Type activity, string customAssembly = null)
        {
            _activityType = activity;
            // Must run before SetActivityIcon, whose failure message includes _displayName.
            SetActivityDisplayName();
            SetActivityIcon(customAssembly);

            #region Activity library info
            // Any exception from these attribute lookups is swallowed, leaving _show false and
            // _treePath null if the failure came before they were assigned.
            try
            {
                // Only an explicit false hides the activity; a null result passes the != false
                // test and counts as shown.
                var tempShow = (bool?)AssemblyInvoker.GetAttributeProperty(nameof(Show), "RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowInToolboxAttribute", activity);

                if (tempShow != false)
                {
                    _show = true;
                    // The tree path is read only for shown activities; a hidden one keeps a null
                    // _treePath, which later sends GetMoreInfo down its assembly-name branches.
                    _treePath = (string)AssemblyInvoker.GetAttributeProperty(nameof(TreePath), "RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreePathAttribute", activity);
                }
            }
            catch { }
            #endregion Activity library info
        }

        /// <summary>
        /// Activities without a tree path are matched by a fixed order of substring checks on their
        /// assembly's full name, where the first two checks ignore case and the third is
        /// case-sensitive; activities with a tree path use their MoreInfo attribute instead.
        /// </summary>
        private void GetMoreInfo()
        {
            if (_treePath == null)
            {
                if (_activityType.Assembly.FullName.ToLower().Contains("azure"))
                {
                    // Within this branch, the three cache-item type names get one link and every
                    // other type in the assembly gets another.
                    var nameActiv = _activityType.UnderlyingSystemType.Name.ToLower();
                    if ((nameActiv.Equals("addcacheitem") || nameActiv.Equals("getcacheitem") || nameActiv.Equals("removecacheitem")))
                    {
                        _moreInfo = "https://azure.microsoft.com/en-us/documentation/articles/cache-dotnet-how-to-use-service/";
                        return;
                    }
                    else
                    {
                        _moreInfo = "https://azure.microsoft.com/en-us/documentation/services/storage/";
                        return;
                    }
                }
                else if (_activityType.Assembly.FullName.ToLower().Contains("unittesting"))
                {
                    _moreInfo = "http://wf.codeplex.com/wikipage?title=Microsoft.Activities.UnitTesting%20Overview";
                    return;
                }
                else if (_activityType.Assembly.FullName.Contains("Microsoft"))
                {
                    // A null link list and a name with no match both end in the same fixed
                    // fallback link.
                    var docLinks = DocLinksManager.GetAllLinks();
                    if (docLinks != null)
                    {
                        var nameActiv = _activityType.UnderlyingSystemType.Name.ToLower();
                        // Strips the generic arity suffix, so a type named Foo`1 is looked up as
                        // foo.
                        if (nameActiv.Contains("`"))
                        {
                            nameActiv = nameActiv.Substring(0, nameActiv.IndexOf("`"));
                        }

                        // Exact, case-sensitive comparison against the lowercased type name, so
                        // only link names stored in lowercase can match.
                        var itemDoc = docLinks.FirstOrDefault(a => a.Name.Equals(nameActiv));
                        if (itemDoc != null)
                        {
                            _moreInfo = itemDoc.Link;
                        }
                        else
                        {
                            _moreInfo = "https://msdn.microsoft.com/en-us/library/powershell_mref_reference_home%28v=vs.85%29.aspx";

                        }
                        return;
                    }
                    else
                    {
                        _moreInfo = "https://msdn.microsoft.com/en-us/library/powershell_mref_reference_home%28v=vs.85%29.aspx";
                    }
                    return;
                }
                else
                {
                    // All remaining assemblies use a separate link list, with the same lowercase,
                    // suffix-stripped lookup and their own fallback link.
                    var systemLinks = DocLinksManager.GetSystemLinks();
                    var nameActiv = _activityType.UnderlyingSystemType.Name.ToLower();
                    if (nameActiv.Contains("`"))
                    {
                        nameActiv = nameActiv.Substring(0, nameActiv.IndexOf("`"));
                    }

                    if (systemLinks != null)
                    {
                        var itemDoc = systemLinks.FirstOrDefault(a => a.Name.Equals(nameActiv));
                        if (itemDoc != null)
                        {
                            _moreInfo = itemDoc.Link;
                        }
                        else
                        {
                            _moreInfo = "https://msdn.microsoft.com/en-us/library/mt481468%28v=vs.110%29.aspx";

                        }
                        return;
                    }
                    else
                    {
                        _moreInfo = "https://msdn.microsoft.com/en-us/library/mt481468%28v=vs.110%29.aspx";
                    }
                    return;
                }
            }
            else
            {
                _moreInfo = GetActvityMoreInfo();
            }
        }

        /// <summary>
        /// Loads the icon from the resource named by the ActivityTreeIcon attribute, or the default
        /// designer icon when there is none. The resource name must begin with the assembly name
        /// (customAssembly or the common one), because that many characters are cut off before it
        /// becomes a path.
        /// </summary>
        private void SetActivityIcon(string customAssembly = null)
        {
            var iconSet = false;
            
            var resourceName = (string)AssemblyInvoker.GetAttributeProperty(nameof(ActivityTreeIcon.ResourceName), "RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon", _activityType);
            #region Activity Icon
            // Example with no custom assembly: "TalveNix.Common.Resources.Images.Foo.png" loses its
            // first 14 characters, gets slashes for dots, then only the last dot is restored,
            // giving "/Resources/Images/Foo.png". Dots inside the file name before the extension
            // become slashes.
            if (resourceName != null)
            {
                // Remove namespace from resource name
                var tempResourceName = resourceName.Remove(0, customAssembly == null ? CommonAssemblyName.Length : customAssembly.Length);

                // Replace points with forward slashes
                tempResourceName = tempResourceName.Replace('.', '/');

                // Put back the point before the icon type name
                tempResourceName = tempResourceName.Insert(tempResourceName.LastIndexOf('/'), ".");

                // Remove forward slash before the type name
                tempResourceName = tempResourceName.Remove(tempResourceName.LastIndexOf('/'), 1);

                // Load the icon from the assembly resources
                try
                {
                    _icon.BeginInit();
                    // With customAssembly "My.Lib" and resource "My.Lib.Icons.Run.png", the steps
                    // above give "/Icons/Run.png", so the relative URI is
                    // "/My.Lib;component/Icons/Run.png".
                    _icon.StreamSource = Application.GetResourceStream(new Uri(string.Format("/{0};component{1}", (customAssembly ?? CommonAssemblyName), tempResourceName), UriKind.Relative)).Stream;
                    _icon.EndInit();

                    iconSet = true;
                }
                catch (Exception e)
                {
                    // Any load failure is rethrown as a new Exception whose message adds the
                    // display name and the raw resource name, so a bad icon aborts construction of
                    // the model.
                    throw new Exception(e.Message + Environment.NewLine + "Activity: " + _displayName + " " + resourceName);
                }
            }
            #endregion Activity Icon

            // If no custom icon is set, set to default icon
            if (!iconSet)
            {
                // Reached only when the attribute gives no resource name, because a failed
                // resource load throws instead.
                _icon.BeginInit();
                _icon.UriSource = new Uri("pack://application:,,,/Designer;component/Resources/Images/DefaultActivityIcon.png", UriKind.RelativeOrAbsolute);
                _icon.EndInit();
            }
        }

        private void SetActivityDisplayName()
        {
            // Without a DisplayNameAttribute the bare Type.Name is used, which keeps any generic
            // arity suffix such as `1.
            var displayName = _activityType.GetCustomAttributes(true).FirstOrDefault(x => x is DisplayNameAttribute);
            if (displayName != null)
            {
                _displayName = ((DisplayNameAttribute)displayName).DisplayName;
            }
            else
            {
                _displayName = _activityType.Name;
            }
        }

        private string GetActvityDescription()
        {
            var displayName = _activityType.GetCustomAttributes(true).FirstOrDefault(x => x is CustomDescriptionAttribute);
            if (displayName != null)
            {
                return ((CustomDescriptionAttribute)displayName).Description;
            }

            return string.Empty;
        }

        /// <summary>
        /// Lists each public property that is neither named in PropsToRemove nor typed as a
        /// subclass of OutArgument, one per line as " Name (Type)". Type is the first generic
        /// argument, or else the base type's name, so an InArgument&lt;string&gt; property Text
        /// gives " Text (String)".
        /// </summary>
        private string GetActvityInArguments()
        {
            // Any exception, for example from a property type that has no base type, discards the
            // whole list and yields an empty string.
            try
            {
                List<string> args = _activityType.GetProperties()
                    .Where(x => !PropsToRemove.Any(t => t == x.Name) && x.PropertyType.BaseType != typeof(OutArgument))
                    .Select(y => string.Format(" {0} ({1})", y.Name, y.PropertyType.GenericTypeArguments.Count() > 0 ? y.PropertyType.GenericTypeArguments[0].Name : y.PropertyType.BaseType.Name)).
                    ToList();

                return string.Join("\n", args);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Keeps only properties whose type derives directly from OutArgument, so an
        /// OutArgument&lt;int&gt; property Result gives " Result (Int32)". PropsToRemove is not
        /// applied here, and the same catch-all returns an empty string.
        /// </summary>
        private string GetActvityOutArguments()
        {
            try
            {
                List<string> args = _activityType.GetProperties()
                    .Where(x => x.PropertyType.BaseType == typeof(OutArgument))
                    .Select(y => string.Format(" {0} ({1})", y.Name, y.PropertyType.GenericTypeArguments.Count() > 0 ? y.PropertyType.GenericTypeArguments[0].Name : y.PropertyType.BaseType.Name))
                    .ToList();

                return string.Join("\n", args);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Names excluded from the in-argument list only, compared exactly and case-sensitively.
        /// </summary>
        private static string[] PropsToRemove =
        {
            "StopOnError",
            "Id",
            "TrackOutputs",
            "Enabled",
            "DisplayName",
            "ShowQB"
        };

        /// <summary>
        /// Returns an empty string when no VendorVersionAttribute is present; the attribute's own
        /// value may still be null, which VendorVersion then normalizes.
        /// </summary>
        private string GetActivityVendorVersion()
        {
            var vendorVersion = _activityType.GetCustomAttributes(true).FirstOrDefault(x => x is VendorVersionAttribute);
            if (vendorVersion != null)
            {
                return ((VendorVersionAttribute)vendorVersion).VendorVersion;
            }

            return string.Empty;
        }

        /// <summary>
        /// Called only for activities that have a tree path; an empty result makes MoreInfo fall
        /// back to its default link.
        /// </summary>
        private string GetActvityMoreInfo()
        {
            var moreInfo = _activityType.GetCustomAttributes(true).FirstOrDefault(x => x is MoreInfoAttribute);
            if (moreInfo != null)
            {
                return ((MoreInfoAttribute)moreInfo).MoreInfo;
            }

            return string.Empty;
        }
    }
}
