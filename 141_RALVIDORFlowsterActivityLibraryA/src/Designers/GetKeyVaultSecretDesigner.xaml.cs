/*
 * Code-behind for the WPF designer that GetKeyVaultSecret names in its Designer attribute;
 * construction only loads its XAML.
 */
using System.Activities.Presentation;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureKeyVault.Designers
{
    public partial class GetKeyVaultSecretDesigner : ActivityDesigner
    {
        public GetKeyVaultSecretDesigner()
        {
            InitializeComponent();
        }
    }
}
