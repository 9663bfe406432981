/*
 * Chooses between a dictionary-entry template and a component template. It finds them by resource
 * key on the container through reflection, and the DictionaryTemplate and ComponentTemplate
 * properties are left unused.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using RALVIDOR.Classes.Products;

namespace RALVIDOR.Flowster.Designer.TemplateSelectors
{
    public class DictionaryComponentTemplateSelector : DataTemplateSelector
    {
        public DataTemplate DictionaryTemplate { get; set; }
        public DataTemplate ComponentTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // If the container's type has no public FindResource method, the selector returns null
            // and no template is chosen.
            var findResourceMethodInfo = container.GetType().GetMethod("FindResource");
            if (findResourceMethodInfo != null)
            {
                // This matches only that exact generic pair, as produced by enumerating a
                // Dictionary<string, ObservableCollection<ComponentBase>>.
                if (item is KeyValuePair<string, ObservableCollection<ComponentBase>>)
                {
                    // FindResource throws when the key is missing, and through Invoke that arrives
                    // wrapped in a TargetInvocationException.
                    return findResourceMethodInfo.Invoke(container, new object[] { "DictionaryTemplate" }) as DataTemplate;
                }
                else
                {
                    return findResourceMethodInfo.Invoke(container, new object[] { "ComponentTemplate" }) as DataTemplate;
                }
            }
            return null;
        }
    }
}
