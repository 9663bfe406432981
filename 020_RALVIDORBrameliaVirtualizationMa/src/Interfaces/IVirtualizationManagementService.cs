/*
 * Declares the asynchronous operations of the virtualization service, each taking one
 * VirtualMachineDetailsVM describing the target: three return lists of VMItemDto, one returns
 * datacenter names as strings, and three test a connection and yield a bool.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.VMWare;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.VirtualizationManagementService.Interfaces
{
    public interface IVirtualizationManagementService
    {
        /// <summary>
        /// The three list methods share one input and result type and differ only in which list the
        /// implementation is asked for.
        /// </summary>
        Task<List<VMItemDto>> GetVMList(VirtualMachineDetailsVM virtualMachineDetailsVM);
        Task<List<VMItemDto>> GetVMHVList(VirtualMachineDetailsVM virtualMachineDetailsVM);
        Task<List<VMItemDto>> GetVMXENList(VirtualMachineDetailsVM virtualMachineDetailsVM);
        Task<List<string>> GetDatacenters(VirtualMachineDetailsVM virtualMachineDetailsVM);
        Task<bool> TestVMConnection(VirtualMachineDetailsVM virtualMachineDetailsVM);
        Task<bool> TestVMHVConnection(VirtualMachineDetailsVM virtualMachineDetailsVM);
        Task<bool> TestVMXenConnection(VirtualMachineDetailsVM virtualMachineDetailsVM);
    }
}
