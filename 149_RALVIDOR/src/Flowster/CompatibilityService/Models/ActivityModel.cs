using System;
using System.IO;
using System.Linq;
using System.Reflection;
using RALVIDOR.Flowster.CompatibilityService.BL.Services;

namespace RALVIDOR.Flowster.CompatibilityService.Models
{
    /// <summary>
    /// One activity type of a loaded activity library, as the web designer's toolbox lists it: names,
    /// description and tree path from the activity's attributes (matched by full name, so any loaded
    /// copy of the common library counts), and its icon from the resource its ActivityTreeIcon names.
    /// </summary>
    public class ActivityModel
    {
        private const string AttributesNamespace = "RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.";

        private readonly DocumentationLinksManager _documentationLinksManager;

        public ActivityModel(Type activity, DocumentationLinksManager documentationLinksManager, string treePath = null)
        {
            _documentationLinksManager = documentationLinksManager;
            Activity = activity;
            Name = activity.Name;
            DisplayName = GetAttributeArgument(activity, "System.ComponentModel.DisplayNameAttribute") ?? activity.Name;
            Description = GetAttributeArgument(activity, AttributesNamespace + "CustomDescriptionAttribute") ?? "";
            BaseSource = activity.Assembly.FullName.StartsWith("System") || activity.Assembly.FullName.StartsWith("Microsoft")
                ? ActivitySource.System
                : GetAttributeArgument(activity, AttributesNamespace + "ActivityTreePathAttribute") != null ? ActivitySource.Flowster : ActivitySource.Custom;
            TreePath = treePath
                       ?? GetAttributeArgument(activity, AttributesNamespace + "ActivityTreePathAttribute")
                       ?? (BaseSource == ActivitySource.System ? "System (Microsoft)/" + activity.Namespace : "Custom/" + activity.Assembly.GetName().Name);
            Id = activity.AssemblyQualifiedName;
            IconPath = Id;
        }

        public Type Activity { get; }
        public string Id { get; }
        public string Name { get; }
        public string DisplayName { get; }
        public string Description { get; }
        public string TreePath { get; }
        public string IconPath { get; }
        public ActivitySource BaseSource { get; }

        /// <summary>The icon's bytes, read from the activity assembly or from a loaded assembly whose
        /// name the resource name begins with (TalveNix.Common holds the shared icons); null without one.</summary>
        public byte[] IconSource
        {
            get
            {
                var resourceName = GetAttributeArgument(Activity, AttributesNamespace + "ActivityTreeIcon");
                if (string.IsNullOrEmpty(resourceName))
                {
                    return null;
                }

                var assembly = new[] { Activity.Assembly }
                    .Concat(AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic && resourceName.StartsWith(a.GetName().Name + ".")))
                    .FirstOrDefault(a => a.GetManifestResourceNames().Contains(resourceName));
                using (var stream = assembly?.GetManifestResourceStream(resourceName))
                {
                    if (stream == null)
                    {
                        return null;
                    }

                    var memory = new MemoryStream();
                    stream.CopyTo(memory);
                    return memory.ToArray();
                }
            }
        }

        public override string ToString()
        {
            return TreePath;
        }

        private static string GetAttributeArgument(Type type, string attributeFullName)
        {
            var attribute = type.CustomAttributes.FirstOrDefault(o => o.AttributeType.FullName == attributeFullName);
            return attribute?.ConstructorArguments.FirstOrDefault().Value?.ToString();
        }
    }
}
