using System;
using System.Management;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes
{
    /// <summary>Changes a virtual machine's state through Msvm_ComputerSystem.RequestStateChange (root\virtualization, v1).</summary>
    public static class RequestStateChangeClass
    {
        public static void RequestStateChange(ManagementScope scope, string vmName, string action)
        {
            // v1 states: 2 Enabled, 3 Disabled, 10 Reboot, 11 Reset, 32768 Paused, 32769 Suspended.
            // v1 has no shut-down state: the guest is asked through its shutdown integration component.
            if (action == "shutdown")
            {
                ShutdownGuest(scope, vmName);
                return;
            }
            Change(scope, vmName, action, action == "pause" ? 32768 : action == "suspend" ? 32769 : 0);
        }

        private static void ShutdownGuest(ManagementScope scope, string vmName)
        {
            ManagementObject vm = Utility.GetTargetComputer(vmName, scope);
            if (vm == null)
            {
                throw new ArgumentException("Virtual machine not found: " + vmName);
            }
            foreach (ManagementObject component in vm.GetRelated("Msvm_ShutdownComponent"))
            {
                using (ManagementBaseObject inParams = component.GetMethodParameters("InitiateShutdown"))
                {
                    inParams["Force"] = true;
                    inParams["Reason"] = "Flowster";
                    using (ManagementBaseObject outParams = component.InvokeMethod("InitiateShutdown", inParams, null))
                    {
                        if (!Utility.JobCompleted(outParams, scope))
                        {
                            throw new InvalidOperationException("Shutting down " + vmName + " failed (ReturnValue " + outParams["ReturnValue"] + ").");
                        }
                    }
                }
                return;
            }
            throw new InvalidOperationException("The shutdown integration service of " + vmName + " is not available.");
        }

        internal static void Change(ManagementScope scope, string vmName, string action, int specific)
        {
            int state;
            switch (action)
            {
                case "start": state = 2; break;
                case "stop": state = 3; break;
                case "shutdown": state = 4; break; // v2 only (v1 shuts down through the guest)
                case "reboot": state = 10; break;
                case "reset": state = 11; break;
                default:
                    if (specific == 0) throw new ArgumentException("Unknown state change: " + action);
                    state = specific;
                    break;
            }
            ManagementObject vm = Utility.GetTargetComputer(vmName, scope);
            if (vm == null)
            {
                throw new ArgumentException("Virtual machine not found: " + vmName);
            }
            using (ManagementBaseObject inParams = vm.GetMethodParameters("RequestStateChange"))
            {
                inParams["RequestedState"] = state;
                using (ManagementBaseObject outParams = vm.InvokeMethod("RequestStateChange", inParams, null))
                {
                    if (!Utility.JobCompleted(outParams, scope))
                    {
                        throw new InvalidOperationException("Changing the state of " + vmName + " to " + action + " failed (ReturnValue " + outParams["ReturnValue"] + ").");
                    }
                }
            }
        }
    }

    /// <summary>Changes a virtual machine's state through Msvm_ComputerSystem.RequestStateChange (root\virtualization\v2).</summary>
    public static class RequestStateChangeClassV2
    {
        public static void RequestStateChange(ManagementScope scope, string vmName, string action)
        {
            // v2 states: 2 Enabled, 3 Disabled, 4 Shut Down, 6 Offline (saved), 9 Quiesce (paused), 10 Reboot, 11 Reset.
            RequestStateChangeClass.Change(scope, vmName, action, action == "pause" ? 9 : action == "suspend" ? 6 : 0);
        }
    }
}
