/*
 * Wraps a VMwareSVC.Connect session in a holder whose public field exposes the session given to
 * its constructor; it stores nothing else and performs no work.
 */
using System.Activities.Presentation.PropertyEditing;
using VMware.Vim;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities;
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes
{
    public class Connection
    {
        public VMwareSVC.Connect vSVCConnection;

        public Connection(VMwareSVC.Connect vSVCsession)
        {
            vSVCConnection = vSVCsession;
        }
    }
}
