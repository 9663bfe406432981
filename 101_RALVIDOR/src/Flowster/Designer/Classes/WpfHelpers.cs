/*
 * Static WPF helpers for the workflow designer: collecting controls of a given type from the
 * visual tree, reading the description of a highlighted property in the property inspector,
 * inserting a chosen activity into a Sequence of the workflow model, PNG-encoding images and
 * scrolling a data grid. GetChildrenOfType is the shared building block that
 * GetParameterDescription and InvokeScrollToLast both use to gather controls before acting.
 * GetParameterDescription gathers on the calling thread, reads brushes through the application
 * dispatcher and then runs its reflection search on a pool thread.
 */
using RALVIDOR.Flowster.Designer.Models;
using System;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.Activities.Statements;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace RALVIDOR.Flowster.Designer.Classes
{
    public static class WpfHelpers
    {
        static public bool WasSetColor = false;

        public static bool IsBusy { get; private set; }
        public static Thread ActiveThread { get; private set; }

        public static void ChangeTextboxColor(this WorkflowRuntime workflowRuntime)
        {
        }

        public async static Task<string> GetParameterDescription(this WorkflowRuntime workflowRuntime)
        {
            // The first TextBlock in the inspector's tree is taken as the selected activity's type
            // name; First throws if the inspector holds no TextBlock.
            List<TextBlock> selectedProperty = WpfHelpers.GetChildrenOfType<TextBlock>(workflowRuntime.Designer.PropertyInspectorView);
            string selected = selectedProperty.First().Text;
            List<string> parameterNames = new List<string>();
            foreach (var box in selectedProperty)
            {
                // Brushes are read on the UI thread, and only TextBlocks whose foreground prints
                // as #FFFFFFFF (opaque white) supply parameter names.
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(delegate
                {
                    if (box.Foreground != null && box.Foreground.ToString().Equals("#FFFFFFFF")) parameterNames.Add(box.Text);
                }));
            }

            return await Task<string>.Run(() =>
            {
                Type type = null;
                PropertyInfo[] properties = new PropertyInfo[] { };
                DisplayNameHelper displayNameHelper = new DisplayNameHelper();

                //Retrieve all properties
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    try
                    {
                        // Case-insensitive match on the full type name; for a generic display name
                        // the parts before '<' and before the backtick are compared, e.g.
                        // System.Activities.Statements.ForEach<System.Int32> matches ForEach`1
                        // through System.Activities.Statements.ForEach. Assemblies whose types
                        // fail to load are skipped, and type is reset on each assembly until a
                        // match is found.
                        type = asm.GetTypes().FirstOrDefault(t => selected.Contains("<") ? String.Compare(t.FullName.Split('`')[0], selected.Split('<')[0], ignoreCase: true) == 0 : String.Compare(t.FullName, selected, ignoreCase: true) == 0);
                    }
                    catch { }
                    if (type != null)
                    {
                        properties = type.GetProperties();
                        break;
                    }
                }

                //Get parameter names that are listed as mandatory(canot be duplicates)
                List<string> mandatoryParameterNames = new List<string>();
                // Returns the Description of the first parameter name that equals some property's
                // display name and carries a DescriptionAttribute. Each name is added and then
                // removed on a match, so it is only tested while no earlier copy is still pending;
                // a matching property with no description moves on to the next name, and
                // String.Empty means nothing matched.
                foreach (string parameterName in parameterNames)
                {
                    mandatoryParameterNames.Add(parameterName);
                    if (type != null)
                    {
                        foreach (var property in properties)
                        {
                            if (displayNameHelper.GetDisplayName(property).Equals(parameterName))
                            {
                                mandatoryParameterNames.Remove(parameterName);
                                if (!mandatoryParameterNames.Contains(parameterName))
                                {
                                    foreach (var attribute in property.GetCustomAttributes(true))
                                    {
                                        if (attribute is DescriptionAttribute attr)
                                        {
                                            return attr.Description;
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }

                return String.Empty;
            });
        }




        /// <summary>
        /// Depth-first and pre-order, so each matching child comes before its own matching
        /// descendants. A null parent gives an empty list, and an exception ends the walk at that
        /// level, returning whatever had been collected there.
        /// </summary>
        public static List<T> GetChildrenOfType<T>(DependencyObject parent) where T : DependencyObject
        {
            List<T> childrenList = new List<T>();
            try
            {
                if (parent != null)
                {
                    int count = VisualTreeHelper.GetChildrenCount(parent);
                    for (int i = 0; i < count; i++)
                    {
                        DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                        if (child is T)
                        {
                            childrenList.Add((T)child);
                        }
                        childrenList.AddRange(GetChildrenOfType<T>(child));
                    }
                }
            }
            catch (Exception) { }
            return childrenList;
        }

        /// <summary>
        /// Does nothing when there is no designer; open generic types and IActivityTemplateFactory
        /// implementers are refused with an explanatory message box.
        /// </summary>
        public static void AddSelectedActivityToDesigner(this WorkflowRuntime workflowRuntime, ActivityModel am)
        {

            if (workflowRuntime.Designer is not null)
            {
                Type t = am.Activity;

                if (!t.ContainsGenericParameters)
                {
                    var tInterfaces = t.GetInterfaces();
                    bool flag = false;
                    foreach (var tInter in tInterfaces)
                    {
                        if (tInter == typeof(System.Activities.Presentation.IActivityTemplateFactory))
                        {
                            flag = true;
                        }
                    }

                    if (!flag)
                    {
                        // Requires a public parameterless constructor, and the instance is created
                        // before the model service is checked.
                        Activity activity = Activator.CreateInstance(t) as Activity;

                        ModelService modelService = workflowRuntime.Designer.Context.Services.GetService<ModelService>();

                        if (modelService == null)
                            return;

                        // Find searches the model tree from the root for Sequence items, and the
                        // activity is added to the Activities collection of the first result, so
                        // with nested sequences the target depends on Find's order.
                        IEnumerable<ModelItem> parentSequence = modelService.Find(modelService.Root, typeof(Sequence));

                        if (parentSequence.Count() == 0)
                        {
                            MessageBox.Show("Root activity must be a sequence in order to automatically add activities. Please drag and drop a Sequence activity on the workflow designer and try again", "Designer", MessageBoxButton.OK, MessageBoxImage.Information);
                            return;
                        }
                        else
                        {
                            parentSequence.First().Properties["Activities"].Collection.Add(activity);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Cannot automatically add items of type IActivityTemplateFactory. Please drag and drop the item on the workflow instead", "Designer", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                else
                {
                    MessageBox.Show("Activity contains generic parameters whose types need to be set. Please drag and drop the activity instead", "Designer", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// Returns null when the source is not a BitmapSource, for example a DrawingImage or null;
        /// otherwise it returns that single frame encoded as PNG bytes.
        /// </summary>
        public static byte[] ImageSourceToBytes(ImageSource imageSource)
        {
            byte[] bytes = null;
            BitmapSource bitmapSource = imageSource as BitmapSource;

            PngBitmapEncoder encoder = new PngBitmapEncoder();

            if (bitmapSource != null)
            {
                encoder.Frames.Add(BitmapFrame.Create(bitmapSource));

                using (var stream = new MemoryStream())
                {
                    encoder.Save(stream);
                    bytes = stream.ToArray();
                }
            }

            return bytes;
        }

        /// <summary>
        /// Runs synchronously on the UI dispatcher and scrolls to the end of the first ScrollViewer
        /// whose vertical bar is set to Auto; does nothing when no Application exists.
        /// </summary>
        internal static void InvokeScrollToLast(DataGrid listViewControl)
        {
            if (Application.Current != null)
            {
                Application.Current.Dispatcher.Invoke(new Action(delegate
                {
                    var controls = GetChildrenOfType<ScrollViewer>(listViewControl).Where(x => x.VerticalScrollBarVisibility.Equals(ScrollBarVisibility.Auto)).ToList();
                    if (controls.Any()) controls.First().ScrollToEnd();
                }));
            }

        }

        /// <summary>
        /// Reuses the element's automation peer or creates one, then returns its Scroll pattern, or
        /// null when the peer does not support scrolling.
        /// </summary>
        public static IScrollProvider GetScrollProvider(this FrameworkElement element)
        {
            return (UIElementAutomationPeer.FromElement(element) ?? UIElementAutomationPeer.CreatePeerForElement(element)).GetPattern(PatternInterface.Scroll) as IScrollProvider;
        }
    }
}
