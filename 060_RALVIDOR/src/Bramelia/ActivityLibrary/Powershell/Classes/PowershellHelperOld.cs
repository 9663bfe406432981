/*
 * Runs PowerShell and packs the result into a PsResultOld instead of throwing. RunPowerShellOld
 * runs script text, locally or over WinRM. RunExternalPowerShellOld runs a command or script path
 * locally with a filtered set of parameters. Both start the pipeline with BeginInvoke and wait on
 * it at once with EndInvoke, so each call is effectively synchronous. Both stop at the first error
 * stream and return its records as Errors. Any exception becomes a single error string. Output
 * items that are ServiceController objects are replaced by their service names.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.ServiceProcess;
using DesignPool = RALVIDOR.Flowster.Common.DesignPool.ParameterEditors.Classes;
namespace RALVIDOR.Flowster.ActivityLibrary.Powershell.Classes
{
    /// <summary>
    /// Holds no state; each call creates, opens and disposes its own runspace, so calls do not
    /// share session variables.
    /// </summary>
    public static class PowershellHelperOld
    {
        /// <summary>
        /// Returns Errors only, with Response null, when the script writes to the error stream or
        /// anything throws; otherwise it returns Response with an empty Errors collection.
        /// sessionVariables and scriptParameters must not be null, or the foreach loops throw and
        /// the failure comes back as an error string.
        /// </summary>
        public static PsResultOld RunPowerShellOld(Dictionary<string, object> sessionVariables, Dictionary<string, object> scriptParameters, string script, string remoteMachine = null, int remoteMachinePort = 5985, 
            string remoteUser = null, string remotePass = null)
        {
            Collection<PSObject> PSOutput = new Collection<PSObject>();
            List<PowerShell> PsExecutionInstances = new List<PowerShell>();
            List<IAsyncResult> PSAsyncExecutions = new List<IAsyncResult>();
            Collection<string> InvocationErrors = new Collection<string>();

            try
            {
                PowerShell PsExecutionInstance = null;
                Runspace runspace = null;

                // All three of machine, user and password must be non-blank to connect remotely;
                // if any one is missing, the script runs on the local machine and the other remote
                // arguments are ignored.
                if (!string.IsNullOrWhiteSpace(remoteMachine) && !string.IsNullOrWhiteSpace(remoteUser) && !string.IsNullOrWhiteSpace(remotePass))
                {
                    var passswordSecureString = new System.Security.SecureString();
                    foreach (char value in remotePass.ToCharArray())
                    {
                        passswordSecureString.AppendChar(value);
                    }

                    PSCredential credentials = new PSCredential(remoteUser, passswordSecureString);

                    WSManConnectionInfo Uri =
                        new WSManConnectionInfo(
                            new Uri(string.Format("http://{0}:{1}/wsman", remoteMachine, remoteMachinePort)),
                            "http://schemas.microsoft.com/powershell/Microsoft.PowerShell", credentials);

                    Uri.AuthenticationMechanism = AuthenticationMechanism.Default;

                    runspace = RunspaceFactory.CreateRunspace(Uri);
                }
                else
                {
                    runspace = RunspaceFactory.CreateRunspace();
                }
                
                // The runspace must be open before SessionStateProxy.SetVariable can be called
                // below.
                runspace.Open();

                PsExecutionInstance = PowerShell.Create();
                PsExecutionInstance.Runspace = runspace;

                // A blank script adds no command; any failure this causes later when parameters
                // are added or invoked is caught below and returned as an error.
                if (!string.IsNullOrWhiteSpace(script))
                {
                    PsExecutionInstance.AddScript(script);
                }

                // Session variables are set directly in the runspace and are visible to the script
                // as $name, while scriptParameters are bound to the script's param block.
                foreach (var item in sessionVariables)
                {
                    PsExecutionInstance.Runspace.SessionStateProxy.SetVariable(item.Key, item.Value);
                }
                foreach (var item in scriptParameters)
                {
                    PsExecutionInstance.AddParameter(item.Key, item.Value);
                }

                // These nested using blocks dispose both the PowerShell instance and the runspace
                // when the run finishes; the assignment only reassigns the same runspace.
                using (PsExecutionInstance)
                {
                    using (PsExecutionInstance.Runspace = runspace)
                    {
                        PsExecutionInstances.Add(PsExecutionInstance);
                        // Starts the pipeline asynchronously; the loop below immediately blocks on
                        // EndInvoke, and the lists only ever hold this one entry.
                        PSAsyncExecutions.Add(PsExecutionInstance.BeginInvoke());

                        // check the others for results.
                        for (int x = 0; x < PsExecutionInstances.Count; x++)
                        {
                            PSDataCollection<PSObject> PowershellResults = PsExecutionInstances[x].EndInvoke(PSAsyncExecutions[x]);

                            // Exception.ToString() is stored, so each error string includes the
                            // exception type and stack trace, not only the message.
                            if (PsExecutionInstances[x].HadErrors)
                            {
                                if (PsExecutionInstances[x].Streams != null
                                    && PsExecutionInstances[x].Streams.Error != null
                                    && PsExecutionInstances[x].Streams.Error.Count > 0)
                                {
                                    // Failures while reading error records are ignored; if none
                                    // were collected, execution falls through and returns the
                                    // normal output.
                                    try
                                    {
                                        foreach (ErrorRecord error in PsExecutionInstances[x].Streams.Error)
                                        {
                                            InvocationErrors.Add(error.Exception.ToString());
                                        }
                                    }
                                    catch
                                    {
                                    }

                                    if (InvocationErrors.Any())
                                    {
                                        return new PsResultOld { Errors = InvocationErrors };
                                    }
                                }
                            }

                            // Null results, and results wrapping no base object, are dropped.
                            foreach (PSObject Result in PowershellResults.Where(r => r != null && r.ImmediateBaseObject != null))
                            {
                                // Types are compared by simple name; for example, a service object
                                // from Get-Service is replaced by a PSObject holding only its
                                // ServiceName string.
                                if (Result.ImmediateBaseObject.GetType().Name != typeof(ServiceController).Name)
                                {
                                    PSObject TemporaryHack = Result;
                                    PSOutput.Add(TemporaryHack);
                                }
                                else
                                {
                                    PSObject StringConverter = new PSObject();
                                    StringConverter = (PSObject)((ServiceController)Result.ImmediateBaseObject).ServiceName;
                                    PSOutput.Add(StringConverter);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Setup and connection failures end here, with the full exception text as the only
                // error and Response null.
                return new PsResultOld { Errors = new Collection<string>() { e.ToString() } };
            }

            // Errors is always empty here, because any collected error triggers the early return
            // above.
            return new PsResultOld { Response = PSOutput, Errors = InvocationErrors };
        }

        /// <summary>
        /// Always runs locally. filePath is treated as a command name or script path. A parameter
        /// from scriptParams is passed only if an entry in list has the same Name; for example,
        /// list {A, B} and scriptParams {A, C} pass only A.
        /// </summary>
        public static PsResultOld RunExternalPowerShellOld(string filePath, List<DesignPool.NameObjectValuePair> list, List<DesignPool.NameObjectValuePair> scriptParams, bool sendConfirm)
        {
            Collection<PSObject> PSOutput = new Collection<PSObject>();
            List<PowerShell> PsExecutionInstances = new List<PowerShell>();
            List<IAsyncResult> PSAsyncExecutions = new List<IAsyncResult>();
            Collection<string> InvocationErrors = new Collection<string>();

            try
            {
                using (Runspace runspace = RunspaceFactory.CreateRunspace())
                {
                    runspace.Open();

                    using (PowerShell psInstance = PowerShell.Create())
                    {
                        psInstance.Runspace = runspace; // tell the instance we want it to execute in the same runspace as opposed to a new one

                        Command myCommand = new Command(filePath);
                        foreach (DesignPool.NameObjectValuePair parameter in scriptParams)
                        {
                            if(list.Any(x => x.Name == parameter.Name))
                                myCommand.Parameters.Add(parameter.Name, parameter.Value);
                        }

                        if (sendConfirm)
                        {
                            // Adds -Confirm:$false so the command does not block waiting for a
                            // confirmation prompt.
                            myCommand.Parameters.Add("Confirm", false);
                        }
                        psInstance.Commands.AddCommand(myCommand);

                        PsExecutionInstances.Add(psInstance); // add the FIRST instance to the list.
                        PSAsyncExecutions.Add(psInstance.BeginInvoke());

                        // check the others for results.
                        for (int x = 0; x < PsExecutionInstances.Count; x++)
                        {
                            // The same error and output handling as in RunPowerShellOld: collected
                            // errors return early with Response null, and service objects become
                            // their names.
                            PSDataCollection<PSObject> PowershellResults = PsExecutionInstances[x].EndInvoke(PSAsyncExecutions[x]);

                            if (PsExecutionInstances[x].HadErrors)
                            {
                                if (PsExecutionInstances[x].Streams != null
                                    && PsExecutionInstances[x].Streams.Error != null
                                    && PsExecutionInstances[x].Streams.Error.Count > 0)
                                {
                                    try
                                    {
                                        foreach (ErrorRecord error in PsExecutionInstances[x].Streams.Error)
                                        {
                                            InvocationErrors.Add(error.Exception.ToString());
                                        }
                                    }
                                    catch
                                    {
                                    }

                                    if (InvocationErrors.Any())
                                    {
                                        return new PsResultOld { Errors = InvocationErrors };
                                    }
                                }
                            }

                            foreach (PSObject Result in PowershellResults.Where(r => r != null && r.ImmediateBaseObject != null))
                            {
                                if (Result.ImmediateBaseObject.GetType().Name != typeof(ServiceController).Name)
                                {
                                    PSObject TemporaryHack = Result;
                                    PSOutput.Add(TemporaryHack);
                                }
                                else
                                {
                                    PSObject StringConverter = new PSObject();
                                    StringConverter = (PSObject)((ServiceController)Result.ImmediateBaseObject).ServiceName;
                                    PSOutput.Add(StringConverter);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, including a failure to find the command, becomes a single full
                // exception string with Response null.
                return new PsResultOld { Errors = new Collection<string>() { e.ToString() } };
            }

            // Errors is always empty at this point, because any collected error returns early.
            return new PsResultOld { Response = PSOutput, Errors = InvocationErrors };
        }
    }
}
