/*
 * Code-behind for a workflow activity designer whose constructor only loads its XAML-defined
 * layout through InitializeComponent.
 */
using System.Activities.Presentation;
using System.Windows;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Designers
{
    // Interaction logic for DisconnectFromAzureDesigner.xaml
    public partial class DisconnectFromAzureDesigner : ActivityDesigner
    {
        public DisconnectFromAzureDesigner()
        {
            this.InitializeComponent();
        }
    }
}
