/*
 * Writes documentation for a set of activity types, either as an HTML page with nested numbered
 * lists or as a semicolon-separated CSV file, to a path fixed at construction. The constructor
 * opens the output for overwrite and creates an image folder beside it; for HTML a caller then
 * calls AppendDocTitle, one of the tree-search methods, then Close, while for CSV it calls
 * StartActivitiesTreeSearchCsv and then CloseCsv. Each tree search groups the types, sorts the
 * groups by key, and writes one entry per activity, finding properties by reflection over their
 * attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Activities.Presentation.Toolbox;
using System.IO;
using System.Reflection;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows.Media.Effects;
using System.Diagnostics;
using System.Activities.Presentation.Metadata;
using RALVIDOR.Flowster.Designer.Models;

namespace RALVIDOR.Flowster.Designer.Classes
{
    class HtmlGenerator
    {
        /// <summary>
        /// Owned by this instance; output may stay buffered until Close or CloseCsv closes it.
        /// </summary>
        StreamWriter writer;
        private string documentationActivity;
        private string directory_images;

        public HtmlGenerator(string documentationActivity)
        {
            this.documentationActivity = documentationActivity;
            // false overwrites any existing file at the path instead of appending.
            this.writer = new StreamWriter(documentationActivity, false);

            var fi = new FileInfo(documentationActivity);
            // Dots are stripped from the file name, so C:\docs\lib.html gives the image folder
            // C:\docs\libhtmlimages; CreateDirectory does nothing if it already exists.
            this.directory_images = System.IO.Path.Combine(fi.DirectoryName, fi.Name.Replace(".", string.Empty) + "images");
            Directory.CreateDirectory(directory_images);
        }
        public void AppendDocTitle()
        {
            writer.WriteLine("<html><head><meta http-equiv='Content-Type' content='text/html;charset=utf-8' />");
            writer.WriteLine("<style type='text/css'>");
            writer.WriteLine(".pad1 {padding-left:5em} .pad2 {padding-left:10em} .center {padding-left:30em}");
            writer.WriteLine("UL { counter-reset: item }");
            writer.WriteLine("LI { display: block }");
            // Each list item is prefixed with its nested counter, so the second activity in the
            // first group renders as 1.2.
            writer.WriteLine("LI:before { content: counters(item, \".\") \" \"; counter-increment: item }");
            writer.WriteLine("h1, h2, h3, h4, h5, h6 { display: inline-block; list-style-type: none; padding: 5px; }");
            writer.WriteLine("h6 { font-size: 18px; }");
            writer.WriteLine("table { text-align:center; word-wrap: break-word; white-space: normal; } td{ padding: 5px;}");
            writer.WriteLine("table tr td { word-wrap: break-word; white-space: normal; }");
            writer.WriteLine("</style> </head> <body>");

            string doc = string.Format("<div class='center'>  <h2> {0} <br />  {1} <br /> {2} <br /> </h2>  </div>  <br />"
                , "Flowster Activity Library"
                , "Activities"
                , "&copy; Flowster Solutions");

            writer.WriteLine(doc);
        }
        /// <summary>
        /// Close the html tag
        /// </summary>
        public void Close()
        {
            string doc = "</body></html>";
            writer.WriteLine(doc);
            // The writer is closed before the prompt so the file is complete on disk when it is
            // opened.
            writer.Close();

            MessageBoxResult result = MessageBox.Show("Generation has finished. Do you want to open this file ?", "Completed",
             MessageBoxButton.YesNo, MessageBoxImage.Question);
            switch (result)
            {
                case MessageBoxResult.Yes:
                    // Process.Start with a file path opens it in the shell's default program for
                    // that file type.
                    Process.Start(documentationActivity);
                    break;
                case MessageBoxResult.No:
                    break;
            }
        }

        /// <summary>
        /// Close the CSV 
        /// </summary>
        public void CloseCsv()
        {
            writer.Close();

            MessageBoxResult result = MessageBox.Show("Generation has finished. Do you want to open this file ?", "Completed",
           MessageBoxButton.YesNo, MessageBoxImage.Question);
            switch (result)
            {
                case MessageBoxResult.Yes:
                    Process.Start(documentationActivity);
                    break;
                case MessageBoxResult.No:
                    break;
            }
        }
        private void AppendDocActivity(ActivityModel agm)
        {
            string description = (string.IsNullOrWhiteSpace(agm.Description)) ?
                      string.Empty :
                     string.Format("{0}", agm.Description);

            string doc = string.Format(" <li><h2> {0} </h2>{1}<div>", agm.DisplayName, description);

            writer.WriteLine(doc);

            // Collects the distinct Category attribute names found on the properties of
            // agm.Activity.
            IEnumerable<string> props_category = agm.Activity.GetProperties().Where(
                x =>
                {
                    var attribute = x.GetCustomAttribute(typeof(CategoryAttribute));
                    return attribute is CategoryAttribute;
                }).Select(y =>
                {
                    var attribute = y.GetCustomAttribute(typeof(CategoryAttribute));
                    return (attribute as CategoryAttribute).Category;
                }).Distinct();

            // With no categorized property, a single pass with an empty category covers all
            // properties.
            if (props_category != null && props_category.Count() != 0)
                foreach (var category in props_category)
                {
                    if (category == null) continue;
                    // Properties tagged with the "(Activity)" category are left out of the
                    // per-category passes.
                    if (category.Equals("(Activity)")) continue;
                    WriteParametersForCategory(agm, category);
                }
            else
                WriteParametersForCategory(agm, string.Empty);

            // Closes the div and list item opened above, keeping the nested list balanced.
            writer.WriteLine("</div></li>");
        }

        private void WriteParametersForCategory(ActivityModel agm, string category)
        {
            // A blank category selects every property; otherwise only those whose first Category
            // attribute, found by GetParameterCategory, equals it exactly.
            if (!(string.IsNullOrWhiteSpace(category)))
            {
                var properties = (from x in agm.Activity.GetProperties()
                                  where GetParameterCategory(x).Equals(category)
                                  select x);
            }
            else
            {
                var properties = (from x in agm.Activity.GetProperties()
                                  select x);
            }
        }

        private string GetParameterType(PropertyInfo property)
        {
            // Generic types report their first type argument, so Nullable<Int32> shows as
            // System.Int32; the replace adds a space before brackets, turning System.String[] into
            // System.String [].
            if (!property.PropertyType.IsGenericType)
                return property.PropertyType.ToString().Replace("[", " [");
            else
                return property.PropertyType.GenericTypeArguments.First().ToString().Replace("[", " [");
        }
        public string GetParameterDisplayName(MemberInfo property)
        {
            // Inherited attributes count too; the first DisplayNameAttribute wins, otherwise the
            // member's own name is used.
            foreach (var attribute in property.GetCustomAttributes(true))
            {
                if (attribute is DisplayNameAttribute)
                    return (attribute as DisplayNameAttribute).DisplayName;
            }
            return property.Name;
        }
        public string GetParameterDescription(MemberInfo property)
        {
            foreach (var attribute in property.GetCustomAttributes(true))
            {
                if (attribute is DescriptionAttribute)
                    return (attribute as DescriptionAttribute).Description;
            }
            // A dash stands in when no DescriptionAttribute is present.
            return "-";
        }
        public string GetParameterCategory(MemberInfo property)
        {
            foreach (var attribute in property.GetCustomAttributes(true))
            {
                if (attribute is CategoryAttribute)
                    return (attribute as CategoryAttribute).Category;
            }
            // Empty means uncategorized, so such properties match only the blank-category pass.
            return string.Empty;
        }

        private string ImageToBase64(BitmapImage img, string Name)
        {
            // Saves the bitmap as a PNG in the image folder, overwriting a same-named file, and
            // returns its path relative to the HTML file, e.g. libhtmlimages\icon.png.
            BitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(img));

            using (FileStream fileStream = new FileStream(System.IO.Path.Combine(directory_images, Name), FileMode.Create))
                encoder.Save(fileStream);

            return (new System.IO.DirectoryInfo(directory_images)).Name + "\\" + Name;
        }
        internal void StartTreeSearch(ObservableCollection<Type> activities)
        {
            writer.WriteLine("<ul>");
            // Groups by each model's TreePath and sorts the groups by that path with the default
            // string comparison.
            foreach (var group in (from x in activities
                                   .Select(x=> new ActivityModel(x, null))
                                   group x by x.TreePath into y
                                   orderby y.Key
                                   select y))
            {
                try
                {
                    // The fixed path prefix is removed from the heading only; grouping still uses
                    // the full path.
                    writer.WriteLine(string.Format("<li> <h1> {0} </h1><ul>", group.Key.Replace("Flowster Solutions/", string.Empty)));
                    foreach (var item in group)
                        AppendDocActivity(item);
                }
                catch
                { }
                finally
                {
                    // Runs even when an activity fails, so the group's list closes and the HTML
                    // nesting stays valid; remaining activities in that group are skipped.
                    writer.WriteLine("</ul></li>");
                }
            }
            writer.WriteLine("</ul>");
        }

        internal void StartSystemActivitiesTreeSearch(ObservableCollection<System.Type> activities)
        {
            writer.WriteLine("<ul>");
            // Raw types are grouped by namespace rather than TreePath; a type without a namespace
            // falls into a group with a null key and gets an empty heading.
            foreach (var group in (from x in activities
                                   group x by x.Namespace into y
                                   orderby y.Key
                                   select y))
            {
                try
                {
                    writer.WriteLine(string.Format("<li> <h1> {0} </h1><ul>", group.Key));
                    // Models are built inside the try, so a type whose model cannot be created
                    // ends its group's output like any other failure.
                    foreach (var item in group)
                        AppendDocActivity(new ActivityModel(item, null));
                }
                catch
                { }
                finally
                {
                    writer.WriteLine("</ul></li>");
                }
            }
            writer.WriteLine("</ul>");
        }

        internal void StartActivitiesTreeSearchCsv(ObservableCollection<Type> activities)
        {
            writer.WriteLine("Category;ActivityName;Description");
            foreach (var group in (from x in activities
                                   .Select(x => new ActivityModel(x, null))
                                   group x by x.TreePath into y
                                   orderby y.Key
                                   select y))
            {
                try
                {
                    // Each row holds the prefix-stripped TreePath, the model's Name rather than
                    // DisplayName, and its Description.
                    foreach (var item in group)
                        writer.WriteLine(group.Key.Replace("Flowster Solutions/", "") + ";" + item.Name + ";" + item.Description);
                }
                catch
                { }
            }
        }
    }
}
