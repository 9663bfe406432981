/*
 * Chooses a WPF data template for each node of a workflow tree by the exact runtime type of the
 * bound item. Category nodes get one of two templates depending on whether their Base has an Icon.
 * Timestamp, display-name and version nodes each map to their own template property, and anything
 * else falls back to TreeWorkflowTemplate.
 */
using System.Windows;
using System.Windows.Controls;
using RALVIDOR.Flowster.Designer.Models;

namespace RALVIDOR.Flowster.Designer.TemplateSelectors
{
    public class CategoryTemplateSelector : DataTemplateSelector
    {
        public DataTemplate CategoryTemplateWihtoutImage { get; set; }
        public DataTemplate CategoryTemplate { get; set; }
        public DataTemplate TreeWorkflowTemplate { get; set; }
        public DataTemplate DisplayNameTemplate { get; set; }
        public DataTemplate VersionTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Exact type equality is used, so a subclass of these view models does not match and
            // drops to the fallback. A null item throws here because GetType is called on it.
            if (item.GetType().Equals(typeof(WorkflowCategoryViewModel)))
            {
                // An icon-less category uses CategoryTemplateWihtoutImage so that no empty image
                // slot is rendered.
                if ((item as WorkflowCategoryViewModel).Base.Icon != null)
                {
                    return CategoryTemplate;
                }
                else
                {
                    return CategoryTemplateWihtoutImage;
                }
            }
            else if (item.GetType().Equals(typeof(WorkflowTimestampViewModel)))
            {
                return TreeWorkflowTemplate;
            }
            else if (item.GetType().Equals(typeof(WorkflowDisplayNameViewModel)))
            {
                return DisplayNameTemplate;
            }
            else if (item.GetType().Equals(typeof(WorkflowVersionViewModel)))
            {
                return VersionTemplate;
            }
            // The fallback reuses the template that timestamp nodes get.
            return TreeWorkflowTemplate;
        }
    }
}
