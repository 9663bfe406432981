/*
 * Chooses templates for a user/group tree. GroupChildDto items render as users and
 * GroupContainerDto items as groups, and each has a checkbox variant switched on by CheckboxUser
 * or CheckboxGroup.
 */
using System.Windows;
using System.Windows.Controls;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;

namespace RALVIDOR.Flowster.Designer.TemplateSelectors
{
    public class UserGroupTemplateSelector : DataTemplateSelector
    {
        public DataTemplate UserTemplate { get; set; }
        public DataTemplate GroupTemplate { get; set; }
        public DataTemplate UserTemplateCheck { get; set; }
        public DataTemplate GroupTemplateCheck { get; set; }
        /// <summary>
        /// Set in XAML per use site. It affects group items only.
        /// </summary>
        public bool CheckboxGroup { get; set; }
        public bool CheckboxUser { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The type tests also match derived types. A null item fails both tests and receives
            // GroupTemplate.
            if (item is GroupChildDto)
            {
                if (CheckboxUser)
                {
                    return UserTemplateCheck;
                }
                else
                {
                    return UserTemplate;
                }
            }
            else if (item is GroupContainerDto)
            {
                if (CheckboxGroup)
                {
                    return GroupTemplateCheck;
                }
                else 
                { 
                    return GroupTemplate;
                }
            }
            // Unrecognized items get the plain group template even when CheckboxGroup is true.
            return GroupTemplate;
        }
    }
}
