/*
 * Handles a posted start form for a workflow. It reads the form and session, checks the network
 * share when file parameters exist, merges submitted values with the workflow's stored parameter
 * definitions, writes uploaded files to the share in chunks, and fills one
 * WorkflowStartParametersDto. After a license check, that DTO is used in one of three ways: to run
 * the workflow now, to create or edit a repetitive schedule (minutely to yearly), or to create or
 * edit a one-time schedule. A positive startTaskScheduledId turns every path from creating into
 * editing the scheduled task with that id. Errors come back as response text and are not
 * propagated.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using RALVIDOR.Flowster.Web.Extensions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Licenses;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Newtonsoft.Json;
using System.Net;
using RALVIDOR.Products;

namespace Web.Controllers
{
    public partial class TasksController : Controller
    {
        /// <summary>
        /// Form action with no size limit, because uploaded files arrive in the same multipart
        /// request as the parameter values.
        /// </summary>
        [HttpPost]
        [DisableRequestSizeLimit]
        public async Task<ActionResult> Start()
        {
            // This outer try turns any failure that escapes the inner handlers into a plain-text
            // response holding the exception message.
            try
            {
                // Timing traces written to the console, each wrapping a step with the current time
                // before and after.
                Console.WriteLine(DateTime.Now.ToString() + " Start from Portal - SubmitPending Workflow from Form " + DateTime.Now.ToString());

                var form = HttpContext.Request.Form;
                string networkShare = string.Empty;

                // workflowID is the timestamp id of the workflow version being started. A missing
                // or non-numeric value throws here and ends in the outer catch.
                int workflowID = Convert.ToInt32(form["workflowID"].ToString());
                // The value -1 means this is a new start, not an edit of an existing scheduled
                // task. Later checks use <= 0 and > 0 to tell the two modes apart.
                int startTaskscheduledTaskId = -1;

                try
                {
                    // A missing field gives an empty string, which Convert.ToInt32 rejects. The
                    // exception is logged and the id keeps -1, so a plain start still goes ahead.
                    startTaskscheduledTaskId = Convert.ToInt32(form["startTaskScheduledId"].ToString());
                }
                catch (Exception e)
                {
                    await e.LogFlowsterException(HttpContext);
                }

                // Timestamp uses local time, and Type is fixed to "action" for starts made from
                // this form.
                WorkflowStartParametersDto workflowStart = new WorkflowStartParametersDto
                {
                    Timestamp = DateTime.Now,
                    Type = "action"
                };
                // Only new starts record the session user as IdGroupChild, with -1 when the
                // session has no userID. Edits of scheduled tasks leave it unset.
                if (startTaskscheduledTaskId <= 0)
                {
                    workflowStart.IdGroupChild = HttpContext.Session.GetInt32("userID") ?? -1;
                }

                System.Net.IPHostEntry host;
                host = Dns.GetHostEntry(Dns.GetHostName());
                // Local IP of the portal host. It is appended to the comments of new starts only,
                // so scheduled-task edits keep the comment text unchanged.
                string ipAddress = Network.GetLocalIp();

                if (startTaskscheduledTaskId <= 0) {
                     workflowStart.Comments = form["comments"] + " Portal ip address is " +  ipAddress;
                } else {
                    workflowStart.Comments = form["comments"];
                }
               

                // parameters holds typed values that are serialized into the start DTO.
                // allParameters holds string values, and virtualParams holds log entries for
                // virtual parameters. The helper at 99 fills all three by ref.
                var parameters = new Dictionary<string, object>();
                var allParameters = new Dictionary<string, string>();
                List<ParameterLogVM> virtualParams = new List<ParameterLogVM>();

                // clientId falls back to -1 when the session has no clientID.
                int clientId = HttpContext.Session.GetInt32("clientID") ?? -1;

                // networkshare is a member of the controller class. Its value is copied so the
                // path joins and error text below use it.
                networkShare = networkshare;
                Console.WriteLine(DateTime.Now.ToString() + " RunWorkflowAsync - CheckDirectoryPathExistence " + DateTime.Now.ToString());
                // The directory check runs once, before the parameter loop. Its result decides
                // whether file-browser parameters can be used at all.
                bool folderpath = await _tasksService.CheckDirectoryPathExistence(networkshare);
                Console.WriteLine(DateTime.Now.ToString() + " RunWorkflowAsync - CheckDirectoryPathExistence End " + DateTime.Now.ToString());

                // Stored parameter definitions for this workflow version, including global
                // variables. These drive the value merging, the file matching and the
                // display-value lookups below.
                var dbParams = await _inboxService.GetParametersFromDBWithGlobalVar(workflowID);
                Console.WriteLine(DateTime.Now.ToString() + " RunWorkflowAsync - GetParametersFromDBWithGlobalVar End " + DateTime.Now.ToString());

                // The start is refused as soon as any FileBrowser-type parameter exists while the
                // share is unreachable, even if no file was uploaded for it.
                foreach (WorkflowParameterDto param in dbParams)
                {
                    if (param.ControlTypeID.ToString().ToLower() == "filebrowser" && !folderpath)
                    {
                        throw new FlowsterException(networkShare + " Could not be found!");
                    }
                }
                Console.WriteLine(DateTime.Now.ToString() + " RunWorkflowAsync - GetWorkflowTimestamp " + DateTime.Now.ToString());
                WorkflowTimestampDto timestamp = await _tasksService.GetWorkflowTimestamp(workflowID);
                Console.WriteLine(DateTime.Now.ToString() + " RunWorkflowAsync - GetWorkflowTimestamp End " + DateTime.Now.ToString());

                // Copies posted values into the three collections according to each definition in
                // dbParams.
                RALVIDOR.Flowster.Web.Helper.Parameters.SetParametersFromRequestForm(form, dbParams, HttpContext, ref parameters, ref virtualParams, ref allParameters);

                // Non-virtual ComboBox parameters whose config "iscombobox" is not "true" and that
                // got no posted value get an empty string in parameters and "," in allParameters.
                // Those empty strings are removed again from parameters at 188, so only
                // allParameters keeps them.
                List<string> emptyParameters = dbParams.Where(a => !a.IsVirtual && a.ControlTypeID == CustomControlTypeEnum.ComboBox
                    && ParameterHelper.GetValueFromConfig(a, "iscombobox", false) != "true").Select(a => a.Name)
                    .Except(parameters.Select(a => a.Key)).ToList();
                emptyParameters.ForEach(p =>
                {
                    parameters.Add(p, string.Empty);
                    allParameters.Add(p, ",");
                });

                // Virtual ComboBox parameters of the same kind with no log entry are added with
                // empty values. The match compares a log entry's Name with the definition's
                // DisplayName.
                var emptyVirtualParameters = dbParams.Where(a => a.IsVirtual && a.ControlTypeID == CustomControlTypeEnum.ComboBox && ParameterHelper.GetValueFromConfig(a, "iscombobox", false) != "true").
                    Select(a => new { DisplayName = a.DisplayName, Name = a.Name }).Where(a => !virtualParams.Any(b => b.Name == a.DisplayName)).ToList();
                emptyVirtualParameters.ForEach(p => virtualParams.Add(new ParameterLogVM()
                {
                    Name = p.DisplayName,
                    ParameterName = p.Name,
                    Value = string.Empty,
                    DisplayValue = string.Empty
                }));

                // Each uploaded file is stored as share + bare file name. Path.GetFileName drops
                // any client-side folders, so two uploads with the same name target the same path.
                int filesCount = Request.Form.Files.Count;
                List<ParameterLogVM> paramActionLog = new List<ParameterLogVM>();
                for (int i = 0; i < filesCount; i++)
                {
                    var file = Request.Form.Files[i];

                    if (file != null)
                    {
                        string path = Path.Combine(networkShare, Path.GetFileName(file.FileName));

                        // The file entry is created before any bytes are sent, for both empty and
                        // non-empty files.
                        bool resultEntry = await _tasksService.CreateFileEntry(path);

                        if (file.Length > 0)
                        {
                            string fileName = Path.GetFileName(file.FileName);
                            long chunkSize = 20971520; // 20MB chunks
                            byte[] fileData = new byte[chunkSize];

                            long fileContent = file.Length;
                            // Chunk count is the quotient rounded up. For 52,428,800 bytes with
                            // 20,971,520-byte chunks: 2 full chunks plus a remainder of 10,485,760
                            // gives 3 chunks. For exactly 41,943,040 bytes the remainder is 0, so
                            // there are 2 chunks.
                            long chunkNo = (fileContent / chunkSize);

                            chunkNo += fileContent % chunkSize > 0 ? 1 : 0;

                            using (BinaryReader binaryReader = new BinaryReader(file.OpenReadStream()))
                            {
                                for (int j = 0; j < chunkNo; j++)
                                {
                                    // On the last chunk the buffer shrinks to the remainder, so
                                    // exactly the file's tail bytes are sent. When the length
                                    // divides evenly, the full-size buffer is kept.
                                    if (chunkNo - 1 == j)
                                    {
                                        long bytesRem = fileContent % chunkSize;
                                        if (bytesRem > 0)
                                        {
                                            fileData = new byte[bytesRem];
                                            chunkSize = bytesRem;
                                        }
                                    }

                                    // Chunks are read in order and each is sent to UploadFile with
                                    // the same path. The whole buffer is passed, not just the byte
                                    // count that Read returned.
                                    int nr = binaryReader.Read(fileData, 0, (int)chunkSize);

                                    bool result = await _tasksService.UploadFile(fileData, path);
                                }
                            }
                        }
                        else
                        {
                            // A zero-length file still gets one upload call with an empty array.
                            await _tasksService.UploadFile(new byte[] { }, path);
                        }
                        // Form file fields are matched to definitions by parameter Name. Each
                        // match makes the stored path the parameter's value.
                        var allFileBrowserParameters = dbParams.Where(x => x.Name.Equals(Request.Form.Files[i].Name));
                        foreach (var fileBrowserParameter in allFileBrowserParameters)
                        {
                            var __parameterValueType = Type.GetType(fileBrowserParameter.Type);
                            if (!fileBrowserParameter.IsVirtual)
                            {
                                if (__parameterValueType != null)
                                {
                                    // The path is converted to the definition's declared type. If
                                    // Type.GetType cannot resolve the type name, the parameter is
                                    // skipped. Dictionary.Add throws when the name already holds a
                                    // posted value, and that ends in the outer catch.
                                    parameters.Add(Request.Form.Files[i].Name, Convert.ChangeType(path, __parameterValueType));
                                    paramActionLog.Add(new ParameterLogVM() { Name = Request.Form.Files[i].Name, Value = path, DisplayValue = path });
                                }
                            }
                            else
                            {
                                // Virtual file parameters are only logged, with Name and
                                // ParameterName both set to the definition name.
                                virtualParams.Add(new ParameterLogVM() { DisplayValue = path, Value = path, Name = fileBrowserParameter.Name, ParameterName = fileBrowserParameter.Name });
                            }
                        }
                    }
                }

                // Removes null values first, then values whose text is empty. This second pass
                // drops the ComboBox placeholders added at 106.
                parameters = parameters.Where(x => x.Value != null).ToDictionary(x => x.Key, x => x.Value);
                parameters = parameters.Where(x => x.Value.ToString().Length > 0).ToDictionary(x => x.Key, x => x.Value);


                Console.WriteLine(DateTime.Now.ToString() + " RunWorkflowAsync - SerializeObject " + DateTime.Now.ToString());
                // The filtered dictionary is serialized to a string, and that string is what the
                // workflow run receives as its parameters.
                var serialized = RALVIDOR.Helpers.Serialization.SerializeObject(parameters, false);
                Console.WriteLine(DateTime.Now.ToString() + " RunWorkflowAsync - SerializeObject End " + DateTime.Now.ToString());

                workflowStart.Parameters = serialized;
                if (timestamp.IsTestModeEnabled)
                {
                    workflowStart.IsTestModeEnabled = true;
                }
                else {
                    workflowStart.IsTestModeEnabled = false;
                }

                // The display name comes from two levels up in the timestamp's parent chain, so
                // that chain must be loaded or this throws.
                workflowStart.WorkflowDisplayName = timestamp.Parent.Parent.DisplayName;
                workflowStart.TimestampId = workflowID;

                // Both runtime group ids start from the workflow version's settings, and the -2
                // checks below may replace them with choices from the form.
                workflowStart.RuntimeType = RuntimeTypeEnum.Default;
                workflowStart.IdLinuxRuntimeGroup = timestamp.IdLinuxRuntimeGroup;
                workflowStart.IdRuntimeGroup = timestamp.IdRuntimeGroup;

                // A Windows runtime group of -2 lets the form supply the group and the execution
                // agent. Otherwise the agent is -1. int.Parse rejects non-numeric input, which
                // ends in the outer catch.
                if (timestamp.IdRuntimeGroup == -2 && form.ContainsKey("runtimeGroup") && form["runtimeGroup"].FirstOrDefault() != null && form["runtimeGroup"].First() != null && form["runtimeAgent"].First() != null)
                {
                    workflowStart.IdRuntimeGroup = int.Parse(form["runtimeGroup"]);
                    workflowStart.IdExecutionAgent = int.Parse(form["runtimeAgent"]);
                }
                else
                {
                    workflowStart.IdExecutionAgent = -1;
                }

                if (timestamp.IdLinuxRuntimeGroup == -2)
                {
                    // A Linux runtime group of -2 is likewise taken from the form, using -1 when
                    // the first value is null.
                    workflowStart.IdLinuxRuntimeGroup = int.Parse(form["linuxRuntimeGroup"].First() == null ? "-1" : form["linuxRuntimeGroup"].First());// runtime group
                }

                // Editing a scheduled task updates its stored parameters and schedule record here,
                // before the license check and before the branches below decide which response to
                // send.
                if (startTaskscheduledTaskId > 0)
                {
                    // scheduled task
                    paramActionLog = GetParametersWithDisplayValues(parameters, dbParams, paramActionLog);
                    await UpdateScheduledParameters(parameters, dbParams, paramActionLog, virtualParams, startTaskscheduledTaskId);

                    workflowStart.WFSchedulerId = startTaskscheduledTaskId;
                    await _taskScheduledService.UpdateScheduleWorkflow(workflowStart);
                }

                Console.WriteLine(DateTime.Now.ToString() + " RunWorkflowAsync - GetLicenseInfo " + DateTime.Now.ToString());
                LicenseInfo licenseInfo = await _licenseService.GetLicenseInfo();
                Console.WriteLine(DateTime.Now.ToString() + " RunWorkflowAsync - GetLicenseInfo End " + DateTime.Now.ToString());

                // Only Licensed or Trial status allows anything past this point. For any other
                // status the license text becomes the exception message and the response.
                if (licenseInfo.Status != LicenseStatusEnum.Licensed && licenseInfo.Status != LicenseStatusEnum.Trial)
                {
                    throw new InvalidOperationException(licenseInfo.LicenseString);
                }

                // With no one-time schedule_time and a schedule tab present, the request is a
                // repetitive schedule or an immediate run. Otherwise it goes to the one-time path
                // at 533.
                if (string.IsNullOrEmpty(form["schedule_time"].FirstOrDefault()) && form["selectedTabSchedule"].FirstOrDefault() != null)
                {
                    Dictionary<int, string> res = new Dictionary<int, string>();

                    try
                    {

                        // schedules only
                        DateTime startTime = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture), "dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture);

                        string repetitiveSchedule = form["selectedOccurrence"].FirstOrDefault();

                        // Tab "1" selects a repetitive schedule. Any other tab value skips to the
                        // immediate run, or to the edited message when editing.
                        if (form["selectedTabSchedule"].FirstOrDefault() == "1")
                        {
                            // fallback comes from the chkfallback checkbox and is stored on the
                            // DTO. viewByAllUsers comes from userActivate and is handed to each
                            // repetition update.
                            bool fallback = false;
                            bool viewByAllUsers = false;
                            if (form["chkfallback"].FirstOrDefault() == "on")
                            {
                                fallback = true;
                            }
                            if (form["userActivate"].FirstOrDefault() == "on")
                            {
                                viewByAllUsers = true;
                            }
                            workflowStart.Fallback = fallback;

                            bool isRepetitive = true;

                            // The minutely branch also accepts an empty occurrence, so a minute
                            // time with no occurrence chosen is treated as minutely.
                            if (!string.IsNullOrEmpty(form["schedule_time_minute"].FirstOrDefault()) && (repetitiveSchedule == "minutely" || repetitiveSchedule == ""))
                            {

                                int wfSchedId = 0;
                                // A new schedule is created first and its id read back as the most
                                // recent repetitive one. An edit reuses the id from the form.
                                // Every frequency branch below follows the same pattern.
                                if (startTaskscheduledTaskId <= 0)
                                {
                                    await _taskScheduledService.ScheduleWorkflow(workflowStart, startTime, ScheduleType.Minute);
                                    wfSchedId = await _taskScheduledService.GetLastRepetitiveScheduled();
                                }
                                else
                                {
                                    wfSchedId = startTaskscheduledTaskId;
                                }

                                string[] timeRange = new string[2];
                                timeRange[0] = form["timeRangeX"];
                                timeRange[1] = form["timeRangeY"];
                                string repeatMinute = form["repeatMinute"].FirstOrDefault();

                                string scheduleTimeMinute = form["schedule_time_minute"].FirstOrDefault();

                                bool stopNever = form["stopNever"].FirstOrDefault() == "on";

                                // The first non-empty value is taken, with surrounding commas
                                // trimmed, so ",5," becomes "5".
                                string stopAfterMinute = form["stopAfterMinute"].FirstOrDefault(v => !string.IsNullOrEmpty(v))?.Trim(',');
                                string scheduleTimeOn = form["schedule_time_on"].FirstOrDefault(v => !string.IsNullOrEmpty(v))?.Trim(',');


                                // The stop-never flag is passed as "True" only when the box is
                                // checked and both stop fields are empty. With stopAfterMinute "5"
                                // it is "False" even if stopNever is on. The end time is passed
                                // only when no repeat count is given.
                                await _taskScheduledService.ScheduleMinutelyUpdate(repeatMinute, scheduleTimeMinute, (stopNever && string.IsNullOrEmpty(stopAfterMinute) && string.IsNullOrEmpty(scheduleTimeOn)).ToString(), stopAfterMinute,
                                    string.IsNullOrEmpty(stopAfterMinute) ? scheduleTimeOn : "", (wfSchedId).ToString() ?? "", timeRange, fallback, viewByAllUsers);
                            }
                            else if (!string.IsNullOrEmpty(form["schedule_time_hour"]) && repetitiveSchedule == "hourly")
                            {
                                int wfSchedId = 0;
                                if (startTaskscheduledTaskId <= 0)
                                {
                                    await _taskScheduledService.ScheduleWorkflow(workflowStart, startTime, ScheduleType.Hour);
                                    wfSchedId = await _taskScheduledService.GetLastRepetitiveScheduled();
                                }
                                else
                                {
                                    wfSchedId = startTaskscheduledTaskId;
                                }

                                string[] timeRange = new string[2];
                                timeRange[0] = form["timeRangeXh"];
                                timeRange[1] = form["timeRangeYh"];
                                string repeatHour = form["repeatHour"].FirstOrDefault();

                                string scheduleTimeHour = form["schedule_time_hour"].FirstOrDefault();

                                bool stopNever = form["stopNever"].FirstOrDefault() == "on";

                                string stopAfterHour = form["stopAfterHour"].FirstOrDefault(v => !string.IsNullOrEmpty(v))?.Trim(',');
                                string scheduleTimeOnHour = form["schedule_time_on_hour"].FirstOrDefault(v => !string.IsNullOrEmpty(v))?.Trim(',');

                                await _taskScheduledService.ScheduleHourlyUpdate(repeatHour, scheduleTimeHour, (stopNever && string.IsNullOrEmpty(stopAfterHour) && string.IsNullOrEmpty(scheduleTimeOnHour)).ToString(), !string.IsNullOrEmpty(stopAfterHour) ? stopAfterHour : "", scheduleTimeOnHour, (wfSchedId).ToString() ?? "", timeRange, fallback, viewByAllUsers);
                            }
                            else if (form["schedule_time1"] != ",,," && form["schedule_time1"] != "" && repetitiveSchedule == "daily")
                            {
                                int wfSchedId = 0;
                                if (startTaskscheduledTaskId <= 0)
                                {
                                    await _taskScheduledService.ScheduleWorkflow(workflowStart, startTime, ScheduleType.Day);
                                    wfSchedId = await _taskScheduledService.GetLastRepetitiveScheduled();
                                }
                                else
                                {
                                    wfSchedId = startTaskscheduledTaskId;
                                }


                                string repeatDay = form["repeatDay"].FirstOrDefault();

                                string scheduleTime1 = form["schedule_time1"].FirstOrDefault(v => !string.IsNullOrEmpty(v));

                                bool stopNever = form["stopNever"] == "on";

                                string stopAfter = form["stopAfter"].FirstOrDefault(v => !string.IsNullOrEmpty(v))?.Trim(',');

                                string scheduleTimeOn = form["schedule_time_on"].FirstOrDefault(v => !string.IsNullOrEmpty(v))?.Trim(',');

                                await _taskScheduledService.ScheduleDailyUpdate(repeatDay, scheduleTime1, (stopNever && string.IsNullOrEmpty(stopAfter) && string.IsNullOrEmpty(scheduleTimeOn)).ToString(), stopAfter, scheduleTimeOn, (wfSchedId).ToString() ?? "", fallback, viewByAllUsers);
                            }
                            else if (form["schedule_time1"] != ",,," && form["schedule_time1"] != "" && repetitiveSchedule == "weekly")
                            {
                                int wfSchedId = 0;
                                if (startTaskscheduledTaskId <= 0)
                                {
                                    await _taskScheduledService.ScheduleWorkflow(workflowStart, startTime, ScheduleType.Week);
                                    wfSchedId = await _taskScheduledService.GetLastRepetitiveScheduled();
                                }
                                else
                                {
                                    wfSchedId = startTaskscheduledTaskId;
                                }

                                string scheduleTime1 = form["schedule_time1"].FirstOrDefault(v => !string.IsNullOrEmpty(v));

                                string stopAfterWeek = form["stopAfterWeek"].FirstOrDefault(v => !string.IsNullOrEmpty(v))?.Trim(',');

                                string scheduleTimeOn = form["schedule_time_on"].FirstOrDefault(v => !string.IsNullOrEmpty(v))?.Trim(',');

                                // Each weekday checkbox becomes "True" or "False". The raw
                                // stopNever form text is passed instead of the combined flag used
                                // by the other frequencies.
                                await _taskScheduledService.ScheduleWeeklyUpdate(form["repeatWeek"].FirstOrDefault(), (form["repM"] == "on").ToString(), (form["repT"] == "on").ToString(), (form["repW"] == "on").ToString(), (form["repTh"] == "on").ToString(), (form["repFr"] == "on").ToString(), (form["repSa"] == "on").ToString(), (form["repSu"] == "on").ToString(), scheduleTime1, form["stopNever"].ToString(), stopAfterWeek, scheduleTimeOn, (wfSchedId).ToString() ?? "", fallback, viewByAllUsers);
                            }
                            else if (form["schedule_time1"] != ",,," && form["schedule_time1"] != "" && repetitiveSchedule == "monthly")
                            {
                                int wfSchedId = 0;
                                if (startTaskscheduledTaskId <= 0)
                                {
                                    await _taskScheduledService.ScheduleWorkflow(workflowStart, startTime, ScheduleType.Month);
                                    wfSchedId = await _taskScheduledService.GetLastRepetitiveScheduled();
                                }
                                else
                                {
                                    wfSchedId = startTaskscheduledTaskId;
                                }


                                string repeatMonth = form["repeatMonth"].FirstOrDefault();

                                string scheduleTime1 = form["schedule_time1"].FirstOrDefault(v => !string.IsNullOrEmpty(v));

                                bool stopNever = form["stopNever"] == "on";

                                string stopAfterMonth = form["stopAfterMonth"].FirstOrDefault(v => !string.IsNullOrEmpty(v))?.Trim(',');

                                string scheduleTimeOn = form["schedule_time_on"].FirstOrDefault(v => !string.IsNullOrEmpty(v))?.Trim(',');


                                await _taskScheduledService.ScheduleMonthlyUpdate(repeatMonth, scheduleTime1, (stopNever && string.IsNullOrEmpty(stopAfterMonth) && string.IsNullOrEmpty(scheduleTimeOn)).ToString(), stopAfterMonth, scheduleTimeOn, (wfSchedId).ToString() ?? "", fallback, viewByAllUsers);
                            }
                            else if (form["schedule_time1"] != ",,," && form["schedule_time1"] != "" && repetitiveSchedule == "yearly")
                            {
                                int wfSchedId = 0;
                                if (startTaskscheduledTaskId <= 0)
                                {
                                    await _taskScheduledService.ScheduleWorkflow(workflowStart, startTime, ScheduleType.Year);
                                    wfSchedId = await _taskScheduledService.GetLastRepetitiveScheduled();
                                }
                                else
                                {
                                    wfSchedId = startTaskscheduledTaskId;
                                }

                                string repeatYear = form["repeatYear"].FirstOrDefault();

                                string scheduleTime1 = form["schedule_time1"].FirstOrDefault(v => !string.IsNullOrEmpty(v));

                                bool stopNever = form["stopNever"] == "on";
                                string stopAfterYear = form["stopAfterYear"].FirstOrDefault(v => !string.IsNullOrEmpty(v))?.Trim(',');

                                string scheduleTimeOn = form["schedule_time_on"].FirstOrDefault(v => !string.IsNullOrEmpty(v))?.Trim(',');

                                await _taskScheduledService.ScheduleYearlyUpdate(repeatYear, scheduleTime1, (stopNever && string.IsNullOrEmpty(stopAfterYear) && string.IsNullOrEmpty(scheduleTimeOn)).ToString(), stopAfterYear, scheduleTimeOn, (wfSchedId).ToString() ?? "", fallback, viewByAllUsers);
                            }
                            else
                            {
                                // No frequency matched, so nothing is scheduled and the code falls
                                // through to the edited message or the immediate run.
                                isRepetitive = false;
                            }

                            if (isRepetitive)
                            {
                                string onlyUserView = form["userActivate"].ToString();
                                int schedId = 0;
                                // For a new schedule the id is read again as the most recent
                                // repetitive one, which matches the id used inside the branch.
                                if (startTaskscheduledTaskId <= 0) {
                                    schedId = await _taskScheduledService.GetLastRepetitiveScheduled();
                                } else {
                                    schedId = startTaskscheduledTaskId;
                                }

                                // userActivate "on" passes false and anything else passes true,
                                // which is the inverse of viewByAllUsers. The one-time path at 560
                                // follows the same rule.
                                if (onlyUserView == "on")
                                {
                                    await _taskScheduledService.SetScheduledWFUser(schedId, false);
                                }
                                else
                                {
                                    await _taskScheduledService.SetScheduledWFUser(schedId, true);
                                }

                                // Only new schedules store parameters here, because edits already
                                // stored theirs at 230. allParameters.Add throws if a virtual name
                                // is already present.
                                if (startTaskscheduledTaskId <= 0)
                                {
                                    foreach (var param in virtualParams)
                                        allParameters.Add(param.Name, param.Value);

                                    paramActionLog = GetParametersWithDisplayValues(parameters, dbParams, paramActionLog);

                                    await AddScheduledParameters(paramActionLog, schedId);
                                    await AddVirtualScheduledParameters(virtualParams, schedId);

                                    return this.Content(RALVIDOR.Flowster.Web.Resources.Tasks.WorkflowScheduledSuccessfully);
                                } else {
                                    return this.Content(RALVIDOR.Flowster.Web.Resources.Inbox.WorkflowEditedSuccessfully);
                                }
                            }
                        }

                        // An edit that did not match a repetitive branch only returns the edited
                        // message and never runs the workflow.
                        if (startTaskscheduledTaskId > 0)
                        {
                            return this.Content(RALVIDOR.Flowster.Web.Resources.Inbox.WorkflowEditedSuccessfully);
                        }

                        int pendingWfId = -1;
                        // Any UI culture other than en-US runs with "de". For example, fr-FR also
                        // gets "de", and only en-US gets "en".
                        if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name != "en-US")
                        {

                            Console.WriteLine(DateTime.Now.ToString() + " RunWorkflowAsync - RunWorkflowWithLanguage " + DateTime.Now.ToString());
                            Dictionary<int, string> result = await _tasksService.RunWorkflowWithLanguage(workflowStart, "de");
                            Console.WriteLine(DateTime.Now.ToString() + " RunWorkflowAsync - RunWorkflowWithLanguage End " + DateTime.Now.ToString());

                            // The first key of the result is the pending workflow id. A key of -2
                            // means the run was not started, and its value is returned as the
                            // response text.
                            pendingWfId = result.Keys.FirstOrDefault();
                            if (pendingWfId == -2)
                            {
                                return this.Content(result[pendingWfId]);
                            }

                        }
                        else
                        {
                            Console.WriteLine(DateTime.Now.ToString() + " RunWorkflowAsync - RunWorkflowWithLanguage " + DateTime.Now.ToString());
                            Dictionary<int, string> result = await _tasksService.RunWorkflowWithLanguage(workflowStart, "en");
                            Console.WriteLine(DateTime.Now.ToString() + " RunWorkflowAsync - RunWorkflowWithLanguage End " + DateTime.Now.ToString());

                            pendingWfId = result.Keys.FirstOrDefault();
                            if (pendingWfId == -2)
                            {
                                return this.Content(result[pendingWfId]);
                            }
                        }

                        // Display values are only looked up when parameters remain after the
                        // filtering at 187.
                        if (parameters.Count > 0)
                        {
                            Console.WriteLine(DateTime.Now.ToString() + " RunWorkflowAsync - GetParametersWithDisplayValues " + DateTime.Now.ToString());
                            paramActionLog = GetParametersWithDisplayValues(parameters, dbParams, paramActionLog);
                            Console.WriteLine(DateTime.Now.ToString() + " RunWorkflowAsync - GetParametersWithDisplayValues End " + DateTime.Now.ToString());

                        }

                        // The pending id, timestamp id, logs and start DTO are passed together to
                        // GetWfGUID, which builds the final response for an immediate run.
                        TrackingWfPendingVM pendingModel = new TrackingWfPendingVM()
                        {
                            PendingWfId = pendingWfId,
                            TimestampId = timestamp.Id,
                            VirtualParams = virtualParams,
                            ParamActionLog = paramActionLog,
                            WorkflowStartParams = workflowStart
                        };

                        Console.WriteLine(DateTime.Now.ToString() + " RunWorkflowAsync - GetWfGUID " + DateTime.Now.ToString());
                        return await GetWfGUID(pendingModel);
                    }
                    catch (Exception ex)
                    {
                        // Failures in the repetitive or immediate path get status 509 with the
                        // message as reason phrase. The body adds the inner exception text when
                        // there is one.
                        Response.StatusCode = 509;
                        Response.HttpContext.Features.Get<Microsoft.AspNetCore.Http.Features.IHttpResponseFeature>().ReasonPhrase =
                        ex.Message;
                        return this.Content(ex.Message + " " + ex.InnerException?.ToString());

                    }

                }

                try
                {
                    // One-time schedule: surrounding commas are trimmed, then the time is parsed
                    // as day/month/year hour:minute, with optional seconds, in the invariant
                    // culture.
                    string scheduleDate = form["schedule_time"];
                    scheduleDate = scheduleDate.Trim(',');
                    DateTime startTime = DateTime.ParseExact(scheduleDate, new string[] { "dd/MM/yyyy HH:mm", "dd/MM/yyyy HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None);

                    bool fallback = false;
                    // Unlike the repetitive path, the fallback check compares the whole form value
                    // with "on", not just its first value.
                    if (form["chkfallback"] == "on")
                    {
                        fallback = true;
                    }
                    workflowStart.Fallback = fallback;

                    int schedId = 0;
                    // This path reads visibility from onlyUserViewNonRep, not from userActivate.
                    bool viewByAllUsers = form["onlyUserViewNonRep"] == "on";

                    if (startTaskscheduledTaskId <= 0)
                    {
                        // Here the new schedule id is the return value of ScheduleWorkflow, called
                        // with no repetition type, instead of being read back as the last
                        // repetitive schedule.
                        schedId = await _taskScheduledService.ScheduleWorkflow(workflowStart, startTime, null);

                        foreach (var param in virtualParams)
                            allParameters.Add(param.Name, param.Value);

                        paramActionLog = GetParametersWithDisplayValues(parameters, dbParams, paramActionLog);

                        await AddScheduledParameters(paramActionLog, schedId);
                        await AddVirtualScheduledParameters(virtualParams, schedId);
                        await _taskScheduledService.SetScheduledWFUser(schedId, !viewByAllUsers);

                        return this.Content(RALVIDOR.Flowster.Web.Resources.Tasks.WorkflowScheduledSuccessfully);
                    }

                    schedId = startTaskscheduledTaskId;
                    // When editing a one-time schedule, IsViewByAllUsers comes from the DTO's
                    // OnlyUserView, with null counting as false. The following SetScheduledWFUser
                    // call uses the form flag instead.
                    ScheduleOnceVM scheduleOnce = new ScheduleOnceVM()
                    {
                        HasFallback = fallback,
                        IsViewByAllUsers = !(workflowStart.OnlyUserView ?? false),
                        ScheduleId = schedId,
                        StartTime = startTime
                    };
                    await _taskScheduledService.UpdateScheduleOnce(scheduleOnce);
                    await _taskScheduledService.SetScheduledWFUser(schedId, !viewByAllUsers);

                    return this.Content(RALVIDOR.Flowster.Web.Resources.Inbox.WorkflowEditedSuccessfully);
                }
                catch (Exception ex)
                {
                    // Rethrows so that the outer catch turns a parse or scheduling failure into
                    // plain response text.
                    throw ex;
                }
            }
            catch (Exception e)
            {
                // Any remaining exception becomes a text body holding only its message. No status
                // code is set here.
                return this.Content(e.Message);
            }
        }
    }
}
