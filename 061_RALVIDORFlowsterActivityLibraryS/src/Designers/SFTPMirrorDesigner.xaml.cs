/*
 * Code-behind for the SFTP mirror activity's designer; the constructor only loads its XAML.
 */
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.SFTPMirror.Designers
{
    public partial class SFTPMirrorDesigner : ActivityDesigner
    {
        public SFTPMirrorDesigner()
        {
            InitializeComponent();
        }
    }
}
