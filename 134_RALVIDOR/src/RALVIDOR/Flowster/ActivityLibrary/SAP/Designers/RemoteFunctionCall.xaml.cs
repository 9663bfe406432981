/*
 * Code-behind for the remote function call designer; the constructor loads its XAML markup.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.SAP.Designers
{
    public partial class RemoteFunctionCallDesigner
    {
        public RemoteFunctionCallDesigner()
        {
            InitializeComponent();
        }
    }
}
