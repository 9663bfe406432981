/*
 * Code-behind for an activity designer whose constructor only loads its XAML-defined layout
 * through InitializeComponent and adds no other behavior.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Windows;
using System.Windows.Controls;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation;
using System.Windows.Markup;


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
