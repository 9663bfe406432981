/*
 * Builds one tree node for the activity toolbox, either a folder node from a slash-separated path
 * or a leaf node for an activity type.
 */
using System.Linq;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.WebDesigner
{
    public class ActivityJSTreeModel
    {
        public string Icon;
        public State State;
        public object Children;

        public ActivityJSTreeModel()
        {
            Id = Guid.NewGuid().ToString();
        }

        public ActivityJSTreeModel(string path)
        {
            // For example, "Basic/File Copy" gives Id "Basic_File-Copy", so the id has no spaces
            // or slashes, while Data keeps the raw path.
            Id = path.Replace(' ', '-').Replace('/', '_');
            // Name and Text take the last path segment, "File Copy" in that example; an empty path
            // gives an empty name.
            Name = path.Split('/').LastOrDefault();
            Data = path;
            Text = Name;
        }

        public ActivityJSTreeModel(string name, string treePath, string description, string type, string displayName, string fullAssemblyName, string iconPath)
        {
            // Leaf nodes get a random GUID id, so the id differs on every build and cannot be used
            // to find a node again.
            Id = Guid.NewGuid().ToString();
            Name = name;
            TreePath = treePath;
            Description = description;
            Type = type;
            DisplayName = displayName;
            FullAssemblyName = fullAssemblyName;

            Text = displayName;
            Icon = iconPath;
        }


        public string Id { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public string TreePath { get; set; }
        public string FullAssemblyName { get; set; }
        public string Type { get; set; }


        public string Text { get; set; }
        public string Data { get; set; }
    }
}
