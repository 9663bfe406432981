/*
 * Picks a WPF data template for each item. A KeyValuePair of string and ObservableCollection of
 * ComponentBase gets the resource named DictionaryTemplate, and every other item gets
 * ComponentTemplate, both looked up by name on the container.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;
using RALVIDOR.Classes.Products; 

namespace RALVIDOR.Flowster.Administrator.Classes
{
    public class DictionaryComponentTemplateSelector : DataTemplateSelector
    {
        public DataTemplate DictionaryTemplate { get; set; }
        public DataTemplate ComponentTemplate { get; set; }
 
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // FindResource is located by reflection, so any container with a public FindResource
            // method works. If the container has none, the result is null. The DictionaryTemplate
            // and ComponentTemplate properties are never read.
            MethodInfo methodInfo = container.GetType().GetMethod("FindResource");
            if (methodInfo != null)
            {
                if (item is KeyValuePair<string, ObservableCollection<ComponentBase>>)
                    return methodInfo.Invoke(container, new object[] { "DictionaryTemplate" }) as DataTemplate;
                else
                    return methodInfo.Invoke(container, new object[] { "ComponentTemplate" }) as DataTemplate;
            }
            return null;
        }
    }
}
