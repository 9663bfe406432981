/*
 * Declares six attributes, each storing its one constructor argument in a settable property for
 * reflection code to read back: an icon resource name, a tree path, two visibility flags, extra
 * info text and a description. None applies AttributeUsage, so each defaults to any target, one
 * use per target, and inheritance by subclasses.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;


namespace RALVIDOR.Flowster.Common.ActivityLibrary.Attributes
{
    /// <summary>
    /// The name lacks the Attribute suffix, so it is written in full when applied.
    /// </summary>
    public class ActivityTreeIcon : Attribute
    {
        public ActivityTreeIcon(string resName)
        {
            ResourceName = resName;
        }

        public string ResourceName { get; set; }
    }

    public class ActivityTreePathAttribute : Attribute
    {
        public ActivityTreePathAttribute(string treePath)
        {
            TreePath = treePath;
        }

        public string TreePath { get; set; }
    }

    public class ShowDropDownAttribute : Attribute
    {
        public ShowDropDownAttribute(bool show)
        {
            Show = show;
        }

        public bool Show { get; set; }
    }

    public class MoreInfoAttribute : Attribute
    {
        public MoreInfoAttribute(string moreInfo)
        {
            MoreInfo = moreInfo;
        }

        public string MoreInfo { get; set; }
    }

    public class CustomDescriptionAttribute : Attribute
    {
        public CustomDescriptionAttribute(string description)
        {
            Description = description;
        }

        public string Description { get; set; }
    }

    public class ShowInToolboxAttribute : Attribute
    {
        public ShowInToolboxAttribute(bool show)
        {
            Show = show;
        }

        public bool Show { get; set; }
    }
}
