/*
 * Converts script folders, scripts and script versions into jsTree node lists, one overload per
 * source type, and declares the two node subclasses with fixed icons. Each node's Id gets a prefix
 * naming its kind, so a folder, a script and a version sharing a numeric id still get distinct
 * node ids. Text is the label the tree shows; for versions it adds bold markup and a formatted
 * timestamp. Folder and script nodes are marked not loaded, while version nodes, which get no
 * children, are marked loaded.
 */
#region Usings

using System.Collections.Generic;
using System;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Helpers;

#endregion


namespace RALVIDOR.Flowster.Web.Models.ScriptTreeModels
{
    public static class  ScriptsExtension
    {
        public static List<ScriptFolderJSTreeItem> ToJstreeList(this List<ScriptFolderTreeVM> scripts)
        {
            // A null folder list yields an empty list rather than an exception.
            if (scripts == null) return new List<ScriptFolderJSTreeItem>(); 

            var res = new List<ScriptFolderJSTreeItem>();

            foreach (var script in scripts)
            {
                var jstreeObject = new ScriptFolderJSTreeItem();

                jstreeObject.Description = script.Description;
                // For example, folder 5 becomes "folder_5", while script 5 becomes "script_5" and
                // version 5 becomes "version_5".
                jstreeObject.Id = "folder_" + script.Id;
                jstreeObject.Type = "folder";
                jstreeObject.Name = script.Name;
                jstreeObject.Text = script.Name;
                jstreeObject.State = new JSAttribute()
                {
                    Loaded = false
                };

                res.Add(jstreeObject);
            }
            return res;
        }

        public static List<ScriptJSTreeItem> ToJstreeList(this List<ScriptJSTreeItemVM> scripts)
        {
            var res = new List<ScriptJSTreeItem>();

            foreach (var script in scripts)
            {
                var jstreeObject = new ScriptJSTreeItem();

                jstreeObject.Description = script.Description;
                jstreeObject.Id = "script_" + script.Id;
                jstreeObject.Type = "script";
                jstreeObject.Name = script.Name;
                jstreeObject.Text = script.Name;
                jstreeObject.State = new JSAttribute()
                {
                    Loaded = false
                };

                res.Add(jstreeObject);
            }
            return res;
        }



        public static List<ScriptValueJSTreeItem> ToJstreeList(this List<VersionJSTreeItemVM> versions)
        {
            var res = new List<ScriptValueJSTreeItem>();

            foreach (var version in versions)
            {
                var jstreeObject = new ScriptValueJSTreeItem();

                jstreeObject.Description = version.Description;
                jstreeObject.Id = "version_" + version.Id;
                jstreeObject.Type = "version";
                // VersionType and IsActive exist only on version nodes, so only this overload
                // copies them.
                jstreeObject.VersionType = version.VersionType;
                jstreeObject.Name = version.Name;
                jstreeObject.IsActive = version.IsActive;
                // An active version named v2 gives "<b>v2</b> (timestamp)". Invariant culture
                // keeps the timestamp text the same whatever the server locale.
                jstreeObject.Text = (version.IsActive ? "<b>" + version.Name + "</b>" : version.Name) + " (" + version.Timestamp.ToString(Constants.DefaultFullDateFormat, System.Globalization.CultureInfo.InvariantCulture) + ")";
                jstreeObject.State = new JSAttribute()
                {
                    Loaded = true
                };

                res.Add(jstreeObject);
            }
            return res;
        }
    }

    public class ScriptValueJSTreeItem : ScriptBaseJSTreeItem
    {
        /// <summary>
        /// Version nodes use this class, and the getter ignores any value set through the base
        /// setter.
        /// </summary>
        public override string Icon { get { return "/js/jstree/themes/default/script.png"; } }
        public bool IsActive { get; set; }
        public string VersionType { get; set; }
    }
    public class ScriptJSTreeItem : ScriptBaseJSTreeItem
    {
        /// <summary>
        /// Script nodes use this class, and like the other subclasses the getter returns a fixed
        /// path regardless of assignments.
        /// </summary>
        public override string Icon { get { return "/js/jstree/themes/default/version.png"; } }

    }
}
