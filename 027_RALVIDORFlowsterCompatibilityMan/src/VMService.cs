/*
 * Forwards virtual-machine listing, datacenter lookup, connection tests, attribute reads and
 * item-tree reads to remote api/VM endpoints through the compatibility HTTP client. The listing,
 * datacenter and connection-test methods send VirtualMachineDetailsVM with PUT. GetVMAttributes
 * and GetVMwareItemsTree use POST with their own view models, and each verb must match what its
 * endpoint accepts. Every method logs a failure under its own name and rethrows it.
 */
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.HttpClientManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.VMWare;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.CompatibilityManagementService
{
    public class VMService : IVMService
    {
        private ICompatibilityHttpClientService _compatibilityHttpClientService;
        private ILoggingService _loggingService;

        public VMService(ICompatibilityHttpClientService compatibilityHttpClientService, ILoggingService loggingService)
        {
            _compatibilityHttpClientService = compatibilityHttpClientService;
            _loggingService = loggingService;
        }
        public async Task<List<VMItemDto>> GetVMList(VirtualMachineDetailsVM virtualMachineDetailsVM)
        {
            try
            {
                // This call uses PUT rather than POST. GetVMHVList and GetVMXENList send the same
                // details object and differ only in their path.
                return await _compatibilityHttpClientService.Put<List<VMItemDto>>("api/VM/GetVMList", virtualMachineDetailsVM);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetVMList()", ex);
                throw ex;
            }

        }
        public async Task<List<VMItemDto>> GetVMHVList(VirtualMachineDetailsVM virtualMachineDetailsVM)
        {
            try
            {
                // This is the HV flavour of the listing: same input, same VMItemDto result,
                // different endpoint.
                return await _compatibilityHttpClientService.Put<List<VMItemDto>>("api/VM/GetVMHVList", virtualMachineDetailsVM);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetVMHVList()", ex);
                throw ex;
            }
        }
        public async Task<List<VMItemDto>> GetVMXENList(VirtualMachineDetailsVM virtualMachineDetailsVM)
        {
            try
            {
                // This is the XEN flavour of the listing. The method name uses upper-case XEN,
                // unlike TestVMXenConnection.
                return await _compatibilityHttpClientService.Put<List<VMItemDto>>("api/VM/GetVMXENList", virtualMachineDetailsVM);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetVMXENList()", ex);
                throw ex;
            }
        }

        public async Task<List<string>> GetDatacenters(VirtualMachineDetailsVM virtualMachineDetailsVM)
        {
            try
            {
                // Datacenter names come back as plain strings from the same details object, again
                // sent with PUT.
                return await _compatibilityHttpClientService.Put<List<string>>("api/VM/GetDatacenters", virtualMachineDetailsVM);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetDatacenters()", ex);
                throw ex;
            }

        }

        public async Task<Dictionary<string, string>> GetVMAttributes(VirtualMachineAttributesVM vmAttributeDetails)
        {
            try
            {
                // This call uses POST with VirtualMachineAttributesVM, and the string-to-string
                // map is returned exactly as the endpoint sends it.
                return await _compatibilityHttpClientService.Post<Dictionary<string, string>>("api/VM/GetVMAttributes", vmAttributeDetails);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetVMAttributes()", ex);
                throw ex;
            }

        }

        public async Task<bool> TestVMConnection(VirtualMachineDetailsVM virtualMachineDetailsVM)
        {
            try
            {
                // A false reply is returned without logging. Only a transport or server error
                // reaches the catch, where it is logged and rethrown.
                return await _compatibilityHttpClientService.Put<bool>("api/VM/TestVMConnection", virtualMachineDetailsVM);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("TestVMConnection()", ex);
                throw ex;
            }
        }

        public async Task<bool> TestVMHVConnection(VirtualMachineDetailsVM virtualMachineDetailsVM)
        {
            try
            {
                // This is the HV connection test: same input and PUT verb as TestVMConnection,
                // different path.
                return await _compatibilityHttpClientService.Put<bool>("api/VM/TestVMHVConnection", virtualMachineDetailsVM);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("TestVMHVConnection()", ex);
                throw ex;
            }
        }
        public async Task<bool> TestVMXenConnection(VirtualMachineDetailsVM virtualMachineDetailsVM)
        {
            try
            {
                // This is the XEN connection test, again with PUT and the shared details object.
                return await _compatibilityHttpClientService.Put<bool>("api/VM/TestVMXenConnection", virtualMachineDetailsVM);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("TestVMXenConnection()", ex);
                throw ex;
            }
        }

        public async Task<List<JSTreeVM>> GetVMwareItemsTree(VMwareItemsInfoVM vmwareItemsDetails)
        {
            try
            {
                // This call uses POST with VMwareItemsInfoVM, and the JSTreeVM nodes come back as
                // the endpoint builds them.
                return await _compatibilityHttpClientService.Post<List<JSTreeVM>>("api/VM/GetVMwareItemsTree", vmwareItemsDetails);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetVMwareItemsTree()", ex);
                throw ex;
            }
        }
    }
}
