/*
 * Wraps a Workflow Foundation designer set up for viewing. The constructor registers the standard
 * activity designer metadata, targets .NET Framework 4.5.2, enables auto-surround with Sequence
 * and loading from untrusted sources, and makes the designer read-only. Load and WFText pass
 * through to the inner designer, doing nothing or returning an empty string when it is null.
 */
using System;
using System.Activities.Core.Presentation;
using System.Activities.Presentation;
using System.Activities.Presentation.Hosting;
using System.Activities.Statements;
using System.Runtime.Versioning;

namespace RALVIDOR.Flowster.Designer.Classes
{
    class CustomWfDesigner
    {
        private WorkflowDesigner _wfDesigner;
        public string Source { get; set; }
        public WorkflowDesigner WfDesigner
        {
            get { return _wfDesigner; }
        }

        public void Load(string path)
        {
            if (_wfDesigner != null)
                _wfDesigner.Load(path);
        }
        public string WFText
        {
            get {if (_wfDesigner != null)
                    return _wfDesigner.Text;
                return "";
            }
        }

        public CustomWfDesigner()
        {
            _wfDesigner = new WorkflowDesigner();
            _wfDesigner = new WorkflowDesigner();

            DesignerMetadata dm = new DesignerMetadata();
            // Registering the built-in activity designers before any Load lets standard activities
            // render with their own designers.
            dm.Register();


            // All three settings go through the same context's configuration service, so they hold
            // for every later Load.
            _wfDesigner.Context.Services.GetService<DesignerConfigurationService>().TargetFrameworkName = new FrameworkName(".NETFramework", new Version(4, 5, 2));
            _wfDesigner.Context.Services.GetService<DesignerConfigurationService>().AutoSurroundWithSequenceEnabled = true;
            _wfDesigner.Context.Services.GetService<DesignerConfigurationService>().LoadingFromUntrustedSourceEnabled = true;
            // Put the working window in read only mode
            _wfDesigner.Context.Items.GetValue<ReadOnlyState>().IsReadOnly = true;
        }
    }
}
