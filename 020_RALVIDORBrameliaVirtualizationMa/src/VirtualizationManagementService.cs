/*
 * Implements the virtualization contract as a thin pass-through: each method forwards its
 * VirtualMachineDetailsVM unchanged to the IVMService supplied at construction, awaits that call
 * and returns its result as is. The only state kept is that one service reference, so the methods
 * need no particular call order.
 */
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.VMWare;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.VirtualizationManagementService.Interfaces;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.VirtualizationManagementService
{
    public class VirtualizationManagementService : IVirtualizationManagementService
    {
        /// <summary>
        /// Set once in the constructor and read by every method; it is the class's only dependency.
        /// </summary>
        private IVMService _vmService;
        public VirtualizationManagementService(IVMService vmService)
        {
            _vmService = vmService;

        }

        /// <summary>
        /// Because the method awaits the inner task rather than handing it back directly, any
        /// exception from the service comes out through this method's own task.
        /// </summary>
        public async Task<List<VMItemDto>> GetVMList(VirtualMachineDetailsVM virtualMachineDetailsVM)
        {
            return await _vmService.GetVMList(virtualMachineDetailsVM);
        }

        public async Task<List<VMItemDto>> GetVMHVList(VirtualMachineDetailsVM virtualMachineDetailsVM)
        {
            return await _vmService.GetVMHVList(virtualMachineDetailsVM);
        }

        public async Task<List<VMItemDto>> GetVMXENList(VirtualMachineDetailsVM virtualMachineDetailsVM)
        {
            return await _vmService.GetVMXENList(virtualMachineDetailsVM);
        }

        public async Task<List<string>> GetDatacenters(VirtualMachineDetailsVM virtualMachineDetailsVM)
        {
            return await _vmService.GetDatacenters(virtualMachineDetailsVM);
        }

        public async Task<bool> TestVMConnection(VirtualMachineDetailsVM virtualMachineDetailsVM)
        {
            return await _vmService.TestVMConnection(virtualMachineDetailsVM);

        }

        public async Task<bool> TestVMHVConnection(VirtualMachineDetailsVM virtualMachineDetailsVM)
        {
            return await _vmService.TestVMHVConnection(virtualMachineDetailsVM);

        }

        public async Task<bool> TestVMXenConnection(VirtualMachineDetailsVM virtualMachineDetailsVM)
        {
            return await _vmService.TestVMXenConnection(virtualMachineDetailsVM);

        }
    }
}
