/*
 * Code-behind for the activity's designer surface; the constructor only loads the XAML layout
 * through InitializeComponent.
 */
using System.Activities.Presentation;
using System.Windows;

namespace RALVIDOR.Flowster.ActivityLibrary.OnePassword.Designers
{
    /// <summary>
    /// Interaction logic for Get1PasswordItemDesigner.xaml
    /// </summary>
    public partial class Get1PasswordItemDesigner : ActivityDesigner
    {
        public Get1PasswordItemDesigner()
        {
            this.InitializeComponent();
        }
    }
}
