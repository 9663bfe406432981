/*
 * Exposes authorized HTTP endpoints on the tasks controller that change per-timestamp workflow
 * settings, query workflow timestamps and manage workflow profiles. Most actions share one shape.
 * They reject a null body or a negative id with a bare 400, await one call on _wfManagementService
 * or _profilesManagementService, and wrap the returned value in a 200 OkObjectResult. Every action
 * catches any exception raised in its body and rethrows it as a FlowsterException that keeps the
 * original message and carries the caught exception as inner. The actions share no state beyond
 * those two service fields and need no particular call order among themselves.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.SwaggerConfig;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Net;
using System.Threading.Tasks;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;

namespace RALVIDOR.Flowster.RestApi.Controllers
{
  public partial class TasksController : Controller
  {
    /// <summary>
    /// Sets test mode from a JSON-bound Tuple&lt;int, string, bool&gt;. The three items go to
    /// SetToogleTestMode by position, so the meaning of each item is fixed by that service
    /// signature. Reordering the tuple type changes which value lands in which argument.
    /// </summary>
    [HttpPost]
    [Route("SetTestMode")]
    [Authorize()]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.OK)]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.BadRequest)]
    [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
    public async Task<IActionResult> SetTestMode([FromBody] System.Tuple<int, string, bool> testMode)
    {
      try
      {
        // A missing or unparsable body leaves the tuple null, so this check is the only guard
        // before Item1..Item3 are read.
        if (testMode == null)
        {
          return BadRequest();
        }

        var result = await _wfManagementService.SetToogleTestMode(testMode.Item1, testMode.Item2, testMode.Item3);

        return new OkObjectResult(result);
      }
      catch (System.Exception e)
      {
        // Wrapping here turns any service failure into a FlowsterException instead of a result, so
        // callers never get a 400 for a service error. They only get one from the explicit checks
        // above.
        throw new FlowsterException(e.Message, e);
      }
    }

    /// <summary>
    /// Takes only the timestamp id and no target value, unlike ToggleIsTestMode further down. What
    /// gets toggled, and how, is decided entirely by the service call.
    /// </summary>
    [HttpGet]
    [Route("ToggleTestModes/{timestampId}")]
    [Authorize()]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.OK)]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.BadRequest)]
    [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
    public async Task<IActionResult> ToggleTestModes(int timestampId)
    {
      try
      {
        // Zero passes this check; only ids below zero are rejected. For example, ToggleTestModes/0
        // reaches the service and ToggleTestModes/-1 returns 400.
        if (timestampId < 0)
        {
          return BadRequest();
        }

        var result = await _wfManagementService.ToggleTestModes(timestampId);

        return new OkObjectResult(result);
      }
      catch (System.Exception exception)
      {
        throw new FlowsterException(exception.Message, exception);
      }
    }

    /// <summary>
    /// Reads the current test mode for one timestamp through GetToogleTestMode and returns the
    /// service's value unchanged in the 200 body.
    /// </summary>
    [HttpGet]
    [Route("GetTestMode/{timestampId}")]
    [Authorize()]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.OK)]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.BadRequest)]
    [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
    public async Task<IActionResult> GetTestMode(int timestampId)
    {
      try
      {
        if (timestampId < 0)
        {
          return BadRequest();
        }

        var result = await _wfManagementService.GetToogleTestMode(timestampId);

        return new OkObjectResult(result);
      }
      catch (System.Exception e)
      {
        throw new FlowsterException(e.Message, e);
      }
    }

    /// <summary>
    /// Stores the dependency list of one workflow parameter, taking the timestamp, parameter id and
    /// dependencies all from a single body model.
    /// </summary>
    [HttpPost]
    [Route("SaveWorkflowParameterDependencies")]
    [Authorize()]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.OK)]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.BadRequest)]
    [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
    public async Task<IActionResult> SaveWorkflowParameterDependencies([FromBody] ParameterDependencyVM dependency)
    {
      try
      {
        // Only the model itself is checked. Its TimestampId, ParameterId and Dependencies are
        // passed on without any range or null checks.
        if (dependency == null)
        {
          return BadRequest();
        }

        var result = await _wfManagementService.SaveWorkflowParameterDependencies(dependency.TimestampId, dependency.ParameterId, dependency.Dependencies);

        return new OkObjectResult(result);
      }
      catch (System.Exception e)
      {
        throw new FlowsterException(e.Message, e);
      }
    }

    /// <summary>
    /// All three values come from path segments whose names must match the parameter names for
    /// binding to work. A segment renamed on only one side is no longer bound from the path.
    /// </summary>
    [HttpGet]
    [Route("ChangeAutostartWorkflow/{displayId}/{timestampId}/{isAutostart}")]
    [Authorize()]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.OK)]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.BadRequest)]
    [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
    public async Task<IActionResult> ChangeAutostartWorkflow(int displayId, int timestampId, bool isAutostart)
    {
      try
      {
        // Both ids must be non-negative. For example, displayId 3 with timestampId -1 returns 400
        // and the service is not called.
        if (displayId < 0 || timestampId < 0)
        {
          return BadRequest();
        }

        var result = await _wfManagementService.ChangeAutostartWorkflow(displayId, timestampId, isAutostart);

        return new OkObjectResult(result);
      }
      catch (System.Exception e)
      {
        throw new FlowsterException(e.Message, e);
      }
    }

    /// <summary>
    /// Sets the exclusive flag for one timestamp to the explicit isExclusive value from the path,
    /// rather than flipping it.
    /// </summary>
    [HttpGet]
    [Route("ToggleExclusiveMode/{timestampId}/{isExclusive}")]
    [Authorize()]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.OK)]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.BadRequest)]
    [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
    public async Task<IActionResult> ToggleExclusiveMode(int timestampId, bool isExclusive)
    {
      try
      {
        if (timestampId < 0)
        {
          return BadRequest();
        }

        var result = await _wfManagementService.ToggleExclusiveMode(timestampId, isExclusive);

        return new OkObjectResult(result);
      }
      catch (System.Exception e)
      {
        throw new FlowsterException(e.Message, e);
      }
    }

    /// <summary>
    /// Sets whether the timestamp is persistable. This uses the same validate, call and wrap
    /// pattern as the other single-flag toggles.
    /// </summary>
    [HttpGet]
    [Route("ToggleIsPersistable/{timestampId}/{isPersistable}")]
    [Authorize()]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.OK)]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.BadRequest)]
    [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
    public async Task<IActionResult> ToggleIsPersistable(int timestampId, bool isPersistable)
    {
      try
      {
        if (timestampId < 0)
        {
          return BadRequest();
        }

        var result = await _wfManagementService.ToggleIsPersistable(timestampId, isPersistable);

        return new OkObjectResult(result);
      }
      catch (System.Exception e)
      {
        throw new FlowsterException(e.Message, e);
      }
    }

    /// <summary>
    /// The route segment is spelled {defaultFalback} to match the parameter name. Correcting the
    /// spelling on only one side would stop the bool from being bound from the path.
    /// </summary>
    [HttpGet]
    [Route("ToggleDefaultFallback/{timestampId}/{defaultFalback}")]
    [Authorize()]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.OK)]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.BadRequest)]
    [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
    public async Task<IActionResult> ToggleDefaultFalback(int timestampId, bool defaultFalback)
    {
      try
      {
        if (timestampId < 0)
        {
          return BadRequest();
        }

        // This action and several below call *Async variants of the service; the names differ, but
        // each is awaited the same way.
        var result = await _wfManagementService.ToggleDefaultFalbackAsync(timestampId, defaultFalback);

        return new OkObjectResult(result);
      }
      catch (System.Exception e)
      {
        throw new FlowsterException(e.Message, e);
      }
    }

    /// <summary>
    /// Sets the fallback flag of one timestamp through ToggleIsFallbackAsync, separate from the
    /// default-fallback value handled above.
    /// </summary>
    [HttpGet]
    [Route("ToggleIsFallback/{timestampId}/{isFallback}")]
    [Authorize()]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.OK)]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.BadRequest)]
    [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
    public async Task<IActionResult> ToggleIsFallback(int timestampId, bool isFallback)
    {
      try
      {
        if (timestampId < 0)
        {
          return BadRequest();
        }

        var result = await _wfManagementService.ToggleIsFallbackAsync(timestampId, isFallback);

        return new OkObjectResult(result);
      }
      catch (System.Exception e)
      {
        throw new FlowsterException(e.Message, e);
      }
    }

    /// <summary>
    /// Sets whether comments are visible for the timestamp, taking the value from the path.
    /// </summary>
    [HttpGet]
    [Route("ToggleIsCommentVisible/{timestampId}/{isCommentVisible}")]
    [Authorize()]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.OK)]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.BadRequest)]
    [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
    public async Task<IActionResult> ToggleIsCommentVisible(int timestampId, bool isCommentVisible)
    {
      try
      {
        if (timestampId < 0)
        {
          return BadRequest();
        }

        var result = await _wfManagementService.ToggleIsCommentVisible(timestampId, isCommentVisible);

        return new OkObjectResult(result);
      }
      catch (System.Exception e)
      {
        throw new FlowsterException(e.Message, e);
      }
    }

    /// <summary>
    /// Sets the view-all-users flag for one timestamp; the default for that setting is changed by
    /// the next action.
    /// </summary>
    [HttpGet]
    [Route("ToggleViewAllUsers/{timestampId}/{isViewAllUsers}")]
    [Authorize()]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.OK)]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.BadRequest)]
    [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
    public async Task<IActionResult> ToggleViewAllUsers(int timestampId, bool isViewAllUsers)
    {
      try
      {
        if (timestampId < 0)
        {
          return BadRequest();
        }

        var result = await _wfManagementService.ToggleViewAllUsersAsync(timestampId, isViewAllUsers);

        return new OkObjectResult(result);
      }
      catch (System.Exception e)
      {
        throw new FlowsterException(e.Message, e);
      }
    }

    /// <summary>
    /// Sets the default view-all-users value for the timestamp through
    /// ToggleDefaultViewAllUsersAsync.
    /// </summary>
    [HttpGet]
    [Route("ToggleDefaultViewAllUsers/{timestampId}/{defaultViewAllUsers}")]
    [Authorize()]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.OK)]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.BadRequest)]
    [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
    public async Task<IActionResult> ToggleDefaultViewAllUsers(int timestampId, bool defaultViewAllUsers)
    {
      try
      {
        if (timestampId < 0)
        {
          return BadRequest();
        }

        var result = await _wfManagementService.ToggleDefaultViewAllUsersAsync(timestampId, defaultViewAllUsers);

        return new OkObjectResult(result);
      }
      catch (System.Exception e)
      {
        throw new FlowsterException(e.Message, e);
      }
    }

    /// <summary>
    /// The flag comes from the generic {value} segment, which binds to the parameter named value.
    /// </summary>
    [HttpGet]
    [Route("ToggleViewSummary/{timestampId}/{value}")]
    [Authorize()]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.OK)]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.BadRequest)]
    [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
    public async Task<IActionResult> ToggleViewSummary(int timestampId, bool value)
    {
      try
      {
        if (timestampId < 0)
        {
          return BadRequest();
        }

        var result = await _wfManagementService.ToggleViewSummary(timestampId, value);

        return new OkObjectResult(result);
      }
      catch (System.Exception e)
      {
        throw new FlowsterException(e.Message, e);
      }
    }

    /// <summary>
    /// Takes an extra int type from the path alongside the flag.
    /// </summary>
    [HttpGet]
    [Route("ToggleIsScheduledDisabled/{timestampId}/{isScheduled}/{type}")]
    [Authorize()]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.OK)]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.BadRequest)]
    [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
    public async Task<IActionResult> ToggleIsScheduledDisabled(int timestampId, bool isScheduled, int type)
    {
      try
      {
        if (timestampId < 0)
        {
          return BadRequest();
        }

        // Only timestampId is range-checked; type is forwarded as given, including negative
        // values.
        var result = await _wfManagementService.ToggleIsScheduledDisabled(timestampId, isScheduled, type);

        return new OkObjectResult(result);
      }
      catch (System.Exception e)
      {
        throw new FlowsterException(e.Message, e);
      }
    }

    /// <summary>
    /// Sets test mode to an explicit value, whereas ToggleTestModes above takes no value.
    /// </summary>
    [HttpGet]
    [Route("ToggleIsTestMode/{timestampId}/{isTestMode}")]
    [Authorize()]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.OK)]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.BadRequest)]
    [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
    public async Task<IActionResult> ToggleIsTestMode(int timestampId, bool isTestMode)
    {
      try
      {
        if (timestampId < 0)
        {
          return BadRequest();
        }

        var result = await _wfManagementService.ToggleIsTestMode(timestampId, isTestMode);

        return new OkObjectResult(result);
      }
      catch (System.Exception e)
      {
        throw new FlowsterException(e.Message, e);
      }
    }

    /// <summary>
    /// Updates workflow tracking data from the posted model. No BadRequest response type is
    /// declared and there is no null check here.
    /// </summary>
    [HttpPost]
    [Route("ChangeTrackingData")]
    [Authorize()]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.OK)]
    [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
    public async Task<IActionResult> ChangeTrackingData([FromBody] WorkflowTrackingDataVM model)
    {
      try
      {
        // The bound model is handed to the service exactly as received, so an empty body reaches
        // ChangeTrackingData as null.
        var result = await _wfManagementService.ChangeTrackingData(model);
        return new OkObjectResult(result);
      }
      catch (System.Exception e)
      {
        throw new FlowsterException(e.Message, e);
      }
    }

    /// <summary>
    /// Changes parameter visibility from the posted model, following the same no-validation pattern
    /// as ChangeTrackingData.
    /// </summary>
    [HttpPost]
    [Route("ChangeParameterVisibility")]
    [Authorize()]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.OK)]
    [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
    public async Task<IActionResult> ChangeParameterVisibility([FromBody] WorkflowParameterVisibilityVM model)
    {
      try
      {
        // Like the action above, this passes the body model straight through without checks.
        var result = await _wfManagementService.ChangeParameterVisibility(model);
        return new OkObjectResult(result);
      }
      catch (System.Exception e)
      {
        throw new FlowsterException(e.Message, e);
      }
    }

    /// <summary>
    /// A POST rather than a GET, so the filter, including its CategoryIds collection, travels in
    /// the request body.
    /// </summary>
    [HttpPost]
    [Route("GetWorkflowTimestampsFiltered")]
    [Authorize()]
    [ProducesResponseType(typeof(System.Collections.Generic.List<Infrastructure.Models.Workflow.WorkflowTimestampDto>), (int)HttpStatusCode.OK)]
    [ProducesResponseType(typeof(System.Collections.Generic.List<Infrastructure.Models.Workflow.WorkflowTimestampDto>), (int)HttpStatusCode.BadRequest)]
    [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
    public async Task<IActionResult> GetWorkflowTimestampsFiltered([FromBody] WorkflowTimestampFilterVM filter)
    {
      try
      {
        if (filter == null)
        {
          return BadRequest();
        }

        // The filter fields are passed in the order CategoryName, DisplayName, OnlyApproval,
        // LoadSource, CategoryIds. This differs from the active-timestamp query below.
        var result = await _wfManagementService.GetWorkflowTimestamps(filter.CategoryName, filter.DisplayName, filter.OnlyApproval, filter.LoadSource, filter.CategoryIds);
        return new OkObjectResult(result);
      }
      catch (System.Exception e)
      {
        throw new FlowsterException(e.Message, e);
      }
    }

    /// <summary>
    /// Uses the same filter model as GetWorkflowTimestampsFiltered but queries only active
    /// timestamps.
    /// </summary>
    [HttpPost]
    [Route("GetActiveWorkflowTimestampsFiltered")]
    [Authorize()]
    [ProducesResponseType(typeof(System.Collections.Generic.List<Infrastructure.Models.Workflow.WorkflowTimestampDto>), (int)HttpStatusCode.OK)]
    [ProducesResponseType(typeof(System.Collections.Generic.List<Infrastructure.Models.Workflow.WorkflowTimestampDto>), (int)HttpStatusCode.BadRequest)]
    [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
    public async Task<IActionResult> GetActiveWorkflowTimestampsFiltered([FromBody] WorkflowTimestampFilterVM filter)
    {
      try
      {
        if (filter == null)
        {
          return BadRequest();
        }

        // Here the order is OnlyApproval, CategoryIds, CategoryName, DisplayName, and LoadSource
        // is not used. Mixing this up with the call above would swap arguments.
        var result = await _wfManagementService.GetActiveWorkflowTimestamps(filter.OnlyApproval, filter.CategoryIds, filter.CategoryName, filter.DisplayName);

        return new OkObjectResult(result);
      }
      catch (System.Exception e)
      {
        throw new FlowsterException(e.Message, e);
      }
    }

    /// <summary>
    /// Has no input, so there is no validation step and every request goes straight to the service.
    /// </summary>
    [HttpPost]
    [Route("RunAutoStartWorkflows")]
    [Authorize()]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.OK)]
    [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
    public async Task<IActionResult> RunAutoStartWorkflows()
    {
      try
      {
        // Whatever RunAutoStartWorkflows returns is sent back as the 200 body unchanged.
        var result = await _wfManagementService.RunAutoStartWorkflows();
        return new OkObjectResult(result);
      }
      catch (System.Exception e)
      {
        throw new FlowsterException(e.Message, e);
      }
    }

    /// <summary>
    /// The body binds to a value tuple of display name, category name and an update-access flag. A
    /// value tuple cannot be null, so no null check applies.
    /// </summary>
    [HttpPost]
    [Route("GetProfilesForWorkflow")]
    [Authorize()]
    [ProducesResponseType(typeof(System.Collections.Generic.List<Infrastructure.Models.Workflow.WorkflowProfileDto>), (int)HttpStatusCode.OK)]
    [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
    public async Task<IActionResult> GetProfilesForWorkflow([FromBody] (string displayName, string categoryName, bool currentUserHaveUpDateAccess) filter)
    {
      try
      {
        // This is the first action that uses _profilesManagementService instead of the workflow
        // management service. The named tuple elements are passed in declaration order.
        var result = await _profilesManagementService.GetProfilesForWorkflow(filter.displayName, filter.categoryName, filter.currentUserHaveUpDateAccess);

        return new OkObjectResult(result);
      }
      catch (System.Exception e)
      {
        throw new FlowsterException(e.Message, e);
      }
    }

    /// <summary>
    /// The route gives cleanProfile a bool constraint with default false. For example,
    /// GetProfileById/5 calls the service with (5, false), and GetProfileById/5/true calls it with
    /// (5, true).
    /// </summary>
    [HttpGet]
    [Route("GetProfileById/{id}/{cleanProfile:bool=false}")]
    [Authorize()]
    [ProducesResponseType(typeof(Infrastructure.Models.Workflow.WorkflowProfileDto), (int)HttpStatusCode.OK)]
    [ProducesResponseType(typeof(Infrastructure.Models.Workflow.WorkflowProfileDto), (int)HttpStatusCode.BadRequest)]
    [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
    public async Task<IActionResult> GetProfileById(int id, bool cleanProfile = false)
    {
      try
      {
        // As with the timestamp ids, 0 is accepted and only negative ids return 400.
        if (id < 0)
        {
          return BadRequest();
        }

        // The cleanProfile flag is forwarded unchanged; how it shapes the returned profile is up
        // to the service.
        var result = await _profilesManagementService.GetProfileById(id, cleanProfile);
        return new OkObjectResult(result);
      }
      catch (System.Exception e)
      {
        throw new FlowsterException(e.Message, e);
      }
    }

    /// <summary>
    /// The body is a Tuple&lt;string, string&gt; whose two items are read positionally. No null
    /// check comes first.
    /// </summary>
    [HttpPost]
    [Route("GetLastProfileForWorkflow")]
    [Authorize()]
    [ProducesResponseType(typeof(Infrastructure.Models.Workflow.WorkflowProfileDto), (int)HttpStatusCode.OK)]
    [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
    public async Task<IActionResult> GetLastProfileForWorkflow([FromBody] System.Tuple<string,string> info)
    {
      try
      {
        // With an empty body, info is null, so reading Item1 throws inside the try. That exception
        // comes back out as a FlowsterException rather than a 400.
        var result = await _profilesManagementService.GetLastProfileForWorkflow(info.Item1, info.Item2);

        return new OkObjectResult(result);
      }
      catch (System.Exception e)
      {
        throw new FlowsterException(e.Message, e);
      }
    }

    /// <summary>
    /// Creates profiles for a set of workflow timestamps under one profile name and notes, all
    /// taken from a single body model.
    /// </summary>
    [HttpPost]
    [Route("CreateTimestampsProfiles")]
    [Authorize()]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.OK)]
    [ProducesResponseType(typeof(bool), (int)HttpStatusCode.BadRequest)]
    [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
    public async Task<IActionResult> CreateTimestampsProfiles([FromBody] WorkflowProfileTimestampsVM profile)
    {
      try
      {
        if (profile == null)
        {
          return BadRequest();
        }

        // Only the model is null-checked. An empty or null WorkflowTimestamps collection is passed
        // through to the service as is.
        var result = await _profilesManagementService.CreateTimestampsProfiles(profile.WorkflowTimestamps, profile.ProfileName, profile.ProfileNotes);

        return new OkObjectResult(result);
      }
      catch (System.Exception e)
      {
        throw new FlowsterException(e.Message, e);
      }
    }

    /// <summary>
    /// The action name is GetAllProfiles, but the route segment is GetProfiles, so clients must use
    /// the route name.
    /// </summary>
    [HttpGet]
    [Route("GetProfiles")]
    [Authorize()]
    [ProducesResponseType(typeof(System.Collections.Generic.List<Infrastructure.Models.Workflow.WorkflowProfileDto>), (int)HttpStatusCode.OK)]
    [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
    public async Task<IActionResult> GetAllProfiles()
    {
      try
      {
        // Unlike every other action here, this service call is not awaited. Its return value is
        // placed in the 200 body directly.
        var result = _profilesManagementService.GetAllProfiles();

        return new OkObjectResult(result);
      }
      catch (System.Exception e)
      {
        throw new FlowsterException(e.Message, e);
      }
    }
  }
}
