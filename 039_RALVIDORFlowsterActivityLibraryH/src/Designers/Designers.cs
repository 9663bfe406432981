// The designers of this library's activities, named by their [Designer] attributes. Their XAML
// views are not in the repository: each is the plain activity designer (the WPF Designer shows
// the activity's properties in the property grid).
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.HashiCorpVault.Designers
{
    public class ListVaultSecretsDesigner : ActivityDesigner
    {
    }

    public class DeleteVaultSecretDesigner : ActivityDesigner
    {
    }
}
