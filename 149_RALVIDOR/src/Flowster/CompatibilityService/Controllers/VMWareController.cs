/*
 * Exposes VMware queries over HTTP by passing connection details and managed object references to
 * a VMWareSdkService and returning what it gives back. Each call carries its own VMWareConnect
 * object, so the controller keeps no connection state between requests. GetCynotecList serializes
 * its result to a JSON string itself. The other actions wrap the service result in an Ok response
 * and leave serialization to Web API's formatters.
 */
using RALVIDOR.Flowster.CompatibilityService.BL.Interfaces;
using RALVIDOR.Flowster.CompatibilityService.BL.Services.Virtualization;
using RALVIDOR.Flowster.CompatibilityService.Models;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using System.Web;
using System.Web.Http;
using VimApi25;

namespace RALVIDOR.Flowster.CompatibilityService.Controllers
{
    [Route("api/[controller]")]
    public class VMWareController : ApiController
    {
        /// <summary>
        /// Holds the injected service narrowed to the concrete VMWareSdkService through an "as"
        /// cast; every action calls through this field.
        /// </summary>
        VMWareSdkService _vmWareSdkService;
        public VMWareController(IVMWareSdkService vmWareSdkService)
        {
            _vmWareSdkService = vmWareSdkService as VMWareSdkService;
        }

        [Route("GetCynotecList")]
        [HttpPost]
        public string GetCynotecList([FromBody]VMWareConnect connObj, [FromBody]ManagedObjectReference locRef,
                                 [FromBody]bool recursive, [FromBody]bool isTemplate)
        {
            // The four request values go to GetVMList unchanged and in the same order.
            var vmListRes = this._vmWareSdkService.GetVMList(connObj, locRef, recursive, isTemplate);
            // Serializing here makes the action return a string. Clients therefore receive the
            // JSON text as a string value, unlike the Ok(...) actions, whose result objects are
            // formatted directly.
            string myJsonResponse = JsonConvert.SerializeObject(vmListRes);
            return myJsonResponse;
        }

        [Route("GetTaskInfo")]
        [HttpGet]
        public IHttpActionResult GetTaskInfo(VMWareConnect connObj, ManagedObjectReference taskRef)
        {
            TaskInfo taskInfo = this._vmWareSdkService.GetTaskInfo(connObj, taskRef);
            // Ok produces a 200 response with the TaskInfo as its content, whatever state the task
            // reports.
            return Ok(taskInfo);
        }

        [Route("GetProperties")]
        [HttpGet]
        public IHttpActionResult GetProperties(VMWareConnect connObj, ManagedObjectReference moRef, string[] properties)
        {
            // Property names are forwarded as given, and the service's object array is returned
            // without inspection.
            object[] objRes = this._vmWareSdkService.GetProperties(connObj, moRef, properties);
            return Ok(objRes);
        }

        [Route("GetObjectProperty")]
        [HttpGet]
        public IHttpActionResult GetObjectProperty(VMWareConnect connObj, ManagedObjectReference moRef, string propertieName)
        {
            object objRes = this._vmWareSdkService.GetObjectProperty(connObj, moRef, propertieName);
            return Ok(objRes);
        }

        [Route("GetVMInfo")]
        [HttpGet]
        public IHttpActionResult GetVMInfo(VMWareConnect connObj, ManagedObjectReference vmMoRef, string[] propSpecs)
        {
            var objRes = this._vmWareSdkService.GetVMInfo(connObj, vmMoRef, propSpecs);
            return Ok(objRes);
        }

        [Route("GetObjectInfo")]
        [HttpGet]
        public IHttpActionResult GetObjectInfo(VMWareConnect connObj, ManagedObjectReference objMoRef, string objectType, string[] propSpecs)
        {
            var objRes = this._vmWareSdkService.GetObjectInfo(connObj, objMoRef, objectType, propSpecs);
            return Ok(objRes);
        }

        [Route("GetObjectAnnotations")]
        [HttpGet]
        public IHttpActionResult GetObjectAnnotations(VMWareConnect connObj, ManagedObjectReference vmRef, string objectType)
        {
            // Annotations come back as a collection of string collections and are passed to Ok
            // unchanged.
            Collection<Collection<string>> objRes = this._vmWareSdkService.GetObjectAnnotations(connObj, vmRef, objectType);
            return Ok(objRes);
        }

        [Route("GetVMextraInfo")]
        [HttpGet]
        public IHttpActionResult GetVMextraInfo(VMWareConnect connObj, ManagedObjectReference vmRef)
        {
            Collection<Collection<string>> objRes = this._vmWareSdkService.GetVMextraInfo(connObj, vmRef);
            return Ok(objRes);
        }

        [Route("GetVMannotations")]
        [HttpGet]
        public IHttpActionResult GetVMannotations(VMWareConnect connObj, ManagedObjectReference vmRef)
        {
            Collection<Collection<string>> objRes = this._vmWareSdkService.GetVMannotations(connObj, vmRef);
            return Ok(objRes);
        }

        [Route("GetVMidFromCustomString")]
        [HttpGet]
        public IHttpActionResult GetVMidFromCustomString(string encodedVM)
        {
            // This is the only action that takes no connection object; handling of encodedVM is
            // left entirely to the service.
            string objRes = this._vmWareSdkService.GetVMidFromCustomString(encodedVM);
            return Ok(objRes);
        }
    }
}
