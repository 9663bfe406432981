/*
 * Hosts a read-only Windows Workflow Foundation designer and provides static helpers that load
 * activity-library and common assemblies from the install path into the current process.
 * LoadActivityLibraryRepository loads the repository's reference assemblies, then its model
 * assemblies, then the two common DLLs. An instance creates and configures a WorkflowDesigner,
 * Load passes a workflow path to it, and WFText and WfDesigner expose the result.
 */
#region Using Directives
using System;
using System.Activities.Presentation.Hosting;

using System.Reflection;
#endregion

using System.Activities;
using System.Activities.Core.Presentation;
using System.Activities.Presentation;
using System.Activities.Presentation.View;
using System.Activities.Statements;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Runtime.Versioning;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;






namespace RALVIDOR.Flowster.Administrator.Classes
{
    class CustomWfDesigner
    {
        private WorkflowDesigner _wfDesigner;


        public static void LoadCommonDlls()
        {
            //LoadCommonDlls
            Assembly.LoadFile(Path.Combine(ServiceInterface.GetSettingValue( AdministrationService.SETTING.INSTALLPATH), "Administrator", "TalveNix.Common.dll"));
            Assembly.LoadFile(Path.Combine(ServiceInterface.GetSettingValue( AdministrationService.SETTING.INSTALLPATH), "Administrator", "TalveNix.dll"));     
        }

        public static void LoadActivityLibraryRepository()
        {
            //LoadActivityLibraryRepository
            string path = Path.Combine(ServiceInterface.GetSettingValue(AdministrationService.SETTING.INSTALLPATH), "Administrator", "Activity Library");
            try
            {
                // Reference assemblies load first. Then each model assembly whose file exists is
                // loaded into assemblyType; if one fails, its previous assemblyType is kept and
                // the loop continues.
                var repository = new RepositoryActivityLibrary(Path.Combine(path), false);

                foreach (var refDll in repository.LoadedReferences)
                {
                    Assembly.LoadFile(refDll);
                }
                

                foreach (var dll in repository.LoadedAssembliesModel)
                {
                    if (File.Exists(dll.Path))
                    {
                        try
                        {
                            dll.assemblyType = Assembly.LoadFile(dll.Path);

                        }
                        catch { }
                    }
                }

                // The common DLLs load last. An exception anywhere in this block, such as from the
                // repository constructor or a reference load, silently skips every load after it.
                LoadCommonDlls();
                GC.Collect();

            }
            catch
            {
            }
        }

        public string Source
        {
            get;
            set;
        }

        public WorkflowDesigner WfDesigner
        {
            get { return _wfDesigner; }
        }

        #region Methods load workflow
        public void Load(string path)
        {
            // With no designer, Load does nothing, and WFText returns an empty string instead of
            // the designer's Text.
            if (_wfDesigner != null)
            {
                _wfDesigner.Load(path);
            }

        }
        #endregion

        #region Get WFText
        public string WFText
        {
            get
            {
                if (_wfDesigner != null)
                    return _wfDesigner.Text;
                return "";
            }
        }
        #endregion

        public CustomWfDesigner()
        {
            _wfDesigner = new WorkflowDesigner();
            _wfDesigner = new WorkflowDesigner();
            {
                // DesignerMetadata.Register attaches the standard activity designers. It runs on
                // every construction.
                DesignerMetadata designerMetadata = new DesignerMetadata();
                designerMetadata.Register();
            }
            // The configuration service targets .NET Framework 4.5.2, wraps dropped activities in
            // a Sequence automatically, and allows loading from sources not marked trusted.
            _wfDesigner.Context.Services.GetService<DesignerConfigurationService>().TargetFrameworkName = new FrameworkName(".NETFramework", new System.Version(4, 5, 2));
            _wfDesigner.Context.Services.GetService<DesignerConfigurationService>().AutoSurroundWithSequenceEnabled = true;
            _wfDesigner.Context.Services.GetService<DesignerConfigurationService>().LoadingFromUntrustedSourceEnabled = true;


            // Setting ReadOnlyState in the editing context makes the canvas view-only.
            var readOnly = _wfDesigner.Context.Items.GetValue<ReadOnlyState>();
            readOnly.IsReadOnly = true;
        }
    }
}
