/*
 * Code-behind whose constructor does nothing beyond loading the view declared in the paired XAML.
 */
using System.Activities;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Designers
{
    public partial class DisconnectFromAzureDesigner
    {
        public DisconnectFromAzureDesigner()
        {
            InitializeComponent();
        }
    }
}
