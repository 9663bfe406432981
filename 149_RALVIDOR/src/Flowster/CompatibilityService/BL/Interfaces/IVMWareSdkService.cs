/*
 * Contract over the vSphere SDK types from VimApi25. Each call that reaches the server takes a
 * VMWareConnect object plus a ManagedObjectReference, and returns VM lists, task info, property
 * values or annotations.
 */
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.CompatibilityService.Models;
using VimApi25;

namespace RALVIDOR.Flowster.CompatibilityService.BL.Interfaces
{
    public interface IVMWareSdkService
    {
        /// <summary>
        /// Both filters are nullable, and the result is a nested collection of strings.
        /// </summary>
        Collection<Collection<string>> GetVMList(VMWareConnect connObj, ManagedObjectReference locRef, bool? recursive, bool? isTemplate);
        TaskInfo GetTaskInfo(VMWareConnect connObj, ManagedObjectReference taskRef);
        /// <summary>
        /// Reads several named properties in one call, while GetObjectProperty reads a single one.
        /// </summary>
        object[] GetProperties(VMWareConnect connObj, ManagedObjectReference moRef, string[] properties);
        object GetObjectProperty(VMWareConnect connObj, ManagedObjectReference moRef, string propertyName);
        ObjectContent[] GetVMInfo(VMWareConnect connObj, ManagedObjectReference vmMoRef, string[] propSpecs);
        /// <summary>
        /// Like GetVMInfo, but the caller passes the object type as a string.
        /// </summary>
        ObjectContent[] GetObjectInfo(VMWareConnect connObj, ManagedObjectReference objMoRef, string objectType, string[] propSpecs);
        Collection<Collection<string>> GetObjectAnnotations(VMWareConnect connObj, ManagedObjectReference vmRef, string objectType);

        Collection<Collection<string>> GetVMextraInfo(VMWareConnect connObj, ManagedObjectReference vmRef);

        Collection<Collection<string>> GetVMannotations(VMWareConnect connObj, ManagedObjectReference vmRef);
        /// <summary>
        /// Works on a string alone, with no connection or object reference.
        /// </summary>
        string GetVMidFromCustomString(string encodedVM);
    }
}
