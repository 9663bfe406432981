/*
 * Chooses a data template from the runtime type name of each item. Names containing CVariable get
 * VariableTemplate, and every other item gets FolderTemplate.
 */
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Converters
{
    public class FolderVariableTemplateSelector : DataTemplateSelector
    {
        public DataTemplate VariableTemplate { get; set; }

        public DataTemplate FolderTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // A null item throws here, because GetType is called on it.
            if (item.GetType().Name.Contains("CVariable"))
            {
                return this.VariableTemplate;
            }
            item.GetType().Name.Contains("CFolder");
            return this.FolderTemplate;
        }
    }
}
