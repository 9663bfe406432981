namespace RALVIDOR.Flowster.ActivityLibrary.SMBMirror.Designers
{
    using System.Activities.Presentation;
    using Dialogs;
    /// <summary>
    /// Interaction logic for SMBMirrorDesigner
    /// </summary>
    public partial class SMBMirrorDesigner : ActivityDesigner
    {
        /// <summary>
        /// Public Class Constructor
        /// </summary>
        public SMBMirrorDesigner()
        {
            InitializeComponent();
        }
    }
}
