/*
 * Data used to install an execution agent: its address, name and group, the local host name and
 * IP, the interactive agent port and a numeric tenant id.
 */
using System;

namespace NorreLor.ViewModels
{
    public class ExecutionAgentInstallerVM
    {
        public string ExecutionAgentAddress { get; set; }
        public string ExecutionAgentName { get; set; }

        public string ExecutionGroupName { get; set; }

        public string LocalHostname { get; set; }

        public string LocalIp { get; set; }

        public string InteractiveAgentPort { get; set; }

        public Int32 TenantId { get; set; }

    }
}
