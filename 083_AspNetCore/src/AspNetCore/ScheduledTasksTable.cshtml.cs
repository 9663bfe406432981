/*
 * Renders a table of scheduled workflows, with the inline CSS and JavaScript that back its
 * buttons. ExecuteAsync writes one fixed header row, then one row per item in the "scheduledWF"
 * ViewData list, then an empty container that the details button later fills. Each row's buttons
 * call script functions with the row's Guid or scheduler id, and those functions POST to Inbox or
 * TaskScheduled endpoints and then reload the page. Every confirmation dialog is built twice, in
 * German and English, and the current thread's UI culture picks one branch while the page renders.
 * The page's declared model type is never read; all row data comes from ViewData.
 */
using Resources = RALVIDOR.Flowster.Web.Resources;
#pragma checksum "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "3c11662cfe25f6e58442b51467b9c7f52264b58e042ebf907edc3f2d8841e366"
namespace AspNetCore
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Web;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Localization;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.Web.Models;
#line 1 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.Web.Resources;

#line default
#line hidden
    /// <summary>
    /// These checksum attributes tie this class to the two view templates it renders, the page
    /// itself and the shared imports, by their SHA-256 hashes.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"3c11662cfe25f6e58442b51467b9c7f52264b58e042ebf907edc3f2d8841e366", @"/Views/TaskScheduled/ScheduledTasksTable.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_TaskScheduled_ScheduledTasksTable : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowScheduleDto>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole page in one pass with no await. Each literal or expression is wrapped
        /// in a BeginContext/EndContext pair: its arguments are the position and length in the
        /// template and whether the content is literal. Literal text goes out unencoded through
        /// WriteLiteral. Expression values go through Write, which HTML-encodes them.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // The opening literal holds the CSS classes used by the table cells and begins the
            // script block. It stops partway through the prompt() call so the localized reason
            // text can be inserted as its message.
            BeginContext(312, 316, true);
            WriteLiteral(@"
<style>
    .textOverflow {
        overflow: hidden;
        text-overflow: ellipsis;
    }
    .table-responsive {
        word-break: break-word;
        width: 100%;
    }
</style>

<script type=""text/javascript"">

    function addComment(ad_id) {
        var x;

        var comment = prompt(""");
            // Each EndContext closes the BeginContext just before it. The pairs must stay matched
            // and in order when content is added or moved.
            EndContext();
            BeginContext(629, 12, false);
#line 21 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
               // The localized Reason text becomes the message argument of the JavaScript prompt()
               // in addComment. Write HTML-encodes it, and it lands inside a double-quoted
               // JavaScript string literal.
               Write(Inbox.Reason);

#line default
#line hidden
            EndContext();
            BeginContext(641, 308, true);
            // addComment navigates to the approval URL with vote=no. prompt() returns null when
            // the user cancels, so a cancelled prompt sends the request without a comment
            // parameter. An empty answer is not null and still adds comment= with nothing after
            // it.
            WriteLiteral(@""", """");

        if (comment != null) {

            location.href = ""/Inbox/Approval?id="" + ad_id + ""&vote=no&comment="" + comment;
        }
        else {

            location.href = ""/Inbox/Approval?id="" + ad_id + ""&vote=no"";

        }

    }

    function confirmDialogApprove(adID) {

");
            EndContext();
#line 40 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
           // Any UI culture other than exactly "en-US" takes the German path here, including other
           // English cultures such as en-GB. This first check only emits the bootbox locale
           // defaults.
           if (Thread.CurrentThread.CurrentUICulture.Name != "en-US")
            { 

#line default
#line hidden
            BeginContext(1064, 142, true);
            // setDefaults must run before the confirm call emitted further down. Otherwise the
            // dialog's built-in buttons would keep bootbox's previous locale.
            WriteLiteral("\r\n        bootbox.setDefaults({\r\n            locale: \"de\",\r\n            backdrop: true,\r\n            animate: true,\r\n        });\r\n            ");
            EndContext();
#line 48 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
           }

#line default
#line hidden
            BeginContext(1226, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 50 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
           // Same culture test as above, now choosing the German or English confirmation text.
           // Both branches post the same approval request.
           if (Thread.CurrentThread.CurrentUICulture.Name != "en-US")
            {

#line default
#line hidden
            BeginContext(1345, 413, true);
            // On confirmation this POSTs vote=yes for the given id and reloads the page only on a
            // successful response. A failed request leaves the page as it is, with no message
            // shown.
            WriteLiteral(@"
        bootbox.confirm(""Sind Sie sicher, dass Sie dieser Workflow genehmigen möchten?"", function (result) {
            if (result == true) {
                $.ajax({
                    type: ""POST"",
                    url: ""/Inbox/Approval?id="" + adID + ""&vote=yes"",
                    success: function () { window.location.reload(); }
                });
            }
        });
              ");
            EndContext();
#line 61 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
           }
            else
            {

#line default
#line hidden
            // English branch, taken only when the UI culture name is exactly "en-US". Its request
            // is identical to the German branch; only the dialog text differs.
            BeginContext(1824, 436, true);
            WriteLiteral(@"
             bootbox.confirm(""Are you sure you want to approve this workflow?"", function (result) {
                 if (result == true) {

                     $.ajax({
                         type: ""POST"",
                         url: ""/Inbox/Approval?id="" + adID + ""&vote=yes"",
                         success:  function() {window.location.reload();}
                     });
            }
             });
           ");
            EndContext();
#line 76 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
            }

#line default
#line hidden
            BeginContext(2282, 53, true);
            // Closes confirmDialogApprove and opens confirmDialogDeny. The text between the C#
            // blocks must keep the JavaScript braces balanced across both culture branches.
            WriteLiteral("\r\n    }\r\n\r\n    function confirmDialogDeny(adID) {\r\n\r\n");
            EndContext();
#line 83 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
         // Same pattern as the approve dialog: the first culture check only sets bootbox's German
         // locale.
         if (Thread.CurrentThread.CurrentUICulture.Name != "en-US")
         { 

#line default
#line hidden
            BeginContext(2450, 144, true);
            // German locale defaults for the deny dialog, written before the dialog itself so its
            // buttons are localized.
            WriteLiteral("\r\n         bootbox.setDefaults({\r\n             locale: \"de\",\r\n             backdrop: true,\r\n             animate: true,\r\n         });\r\n         ");
            EndContext();
#line 91 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
         }

#line default
#line hidden
            BeginContext(2614, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 93 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
         // Selects the German or English version of the deny dialog. Both versions build the same
         // buttons and the same request.
         if (Thread.CurrentThread.CurrentUICulture.Name != "en-US")
         {

#line default
#line hidden
            BeginContext(2733, 1005, true);
            // The reason input exists only inside the dialog's message HTML. The main button's
            // callback reads #deny_reason while the dialog is still open and appends it as the
            // comment of a vote=no POST. The cancel callback does nothing, so the dialog simply
            // closes.
            WriteLiteral(@"

        bootbox.dialog({
            message: ""Wenn Sie sicher sind, dass Sie zu leugnen, dieser Workflow, geben Sie bitte Ihre Grund möchten:<br /><br /><input class='form-control' type='text' id='deny_reason'></input>"",
            buttons: {

                cancel: {
                    label: ""Abbrechen"",
                    className: ""btn-default"",
                    callback: function () {

                    }
                },

                main: {
                    label: ""Ablehnen"",
                    className: ""btn-danger"",
                    callback: function () {

                        $.ajax({
                            type: ""POST"",
                            url: ""/Inbox/Approval?id="" + adID + ""&vote=no&comment="" + $('#deny_reason').val(),
                            success: function () { window.location.reload(); }
                        });
                    }
                }
            }
        });

              ");
            EndContext();
#line 124 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
         }
         else
         {

#line default
#line hidden
            BeginContext(3804, 974, true);
            // English deny dialog, with the same request shape as the German one: vote=no plus the
            // text typed into #deny_reason as the comment.
            WriteLiteral(@"

        bootbox.dialog({
            message: ""If you are sure you want to deny this workflow, please enter your reason:<br /><br /><input class='form-control' type='text' id='deny_reason'></input>"",
            buttons: {

                cancel: {
                    label: ""Cancel"",
                    className: ""btn-default"",
                    callback: function() {

                    }
                },

                main: {
                    label: ""Deny"",
                    className: ""btn-danger"",
                    callback: function () {

                        $.ajax({
                            type: ""POST"",
                            url: ""/Inbox/Approval?id="" + adID + ""&vote=no&comment="" + $('#deny_reason').val(),
                            success: function () { window.location.reload(); }
                        });

                    }
                }
            }
        });


           ");
            EndContext();
#line 162 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
         }

#line default
#line hidden
            BeginContext(4800, 53, true);
            // Closes confirmDialogDeny and opens confirmDialogStop. The literal's leading brace
            // belongs to the function that was just closed.
            WriteLiteral("\r\n    }\r\n\r\n    function confirmDialogStop(adID) {\r\n\r\n");
            EndContext();
#line 170 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
         // Locale defaults for the stop dialog, emitted only for cultures other than "en-US".
         if (Thread.CurrentThread.CurrentUICulture.Name != "en-US")
         {

#line default
#line hidden
            BeginContext(4968, 144, true);
            WriteLiteral("\r\n         bootbox.setDefaults({\r\n             locale: \"de\",\r\n             backdrop: true,\r\n             animate: true,\r\n         });\r\n         ");
            EndContext();
#line 176 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
         }

#line default
#line hidden
            BeginContext(5132, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 178 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
         // Chooses the confirmation language for stopping an approval. Both branches POST to
         // StopApproval with the id parameter.
         if (Thread.CurrentThread.CurrentUICulture.Name != "en-US")
         {

#line default
#line hidden
            BeginContext(5251, 412, true);
            // On confirmation this POSTs to StopApproval with the id passed to confirmDialogStop,
            // then reloads on success.
            WriteLiteral(@"
        bootbox.confirm(""Sind Sie sicher, dass Sie dieser Workflow beenden möchten?"", function (result) {
             if (result == true) {

                 $.ajax({
                     type: ""POST"",
                     url: ""/Inbox/StopApproval?id="" + adID,
                     success: function () { window.location.reload(); }
                 });

             }
         });
              ");
            EndContext();
#line 194 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
         }
         else
         {

#line default
#line hidden
            BeginContext(5729, 396, true);
            // English stop dialog, calling the same StopApproval endpoint as the German branch.
            WriteLiteral(@"
         bootbox.confirm(""Are you sure you want to stop this workflow?"", function (result) {
             if (result == true) {

                 $.ajax({
                     type: ""POST"",
                     url: ""/Inbox/StopApproval?id="" + adID,
                     success: function () { window.location.reload(); }
                 });

             }
         });
           ");
            EndContext();
#line 211 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
         }

#line default
#line hidden
            BeginContext(6147, 58, true);
            // Opens confirmDialogScheduled. This is the function the per-row stop button calls
            // with the row's Guid.
            WriteLiteral("\r\n    }\r\n\r\n    function confirmDialogScheduled(guid) {\r\n\r\n");
            EndContext();
#line 219 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
        // Locale defaults for cancelling a scheduled workflow, emitted only for cultures other
        // than "en-US".
        if (Thread.CurrentThread.CurrentUICulture.Name != "en-US")
        {

#line default
#line hidden
            BeginContext(6320, 138, true);
            WriteLiteral("\r\n        bootbox.setDefaults({\r\n            locale: \"de\",\r\n            backdrop: true,\r\n            animate: true,\r\n        });\r\n        ");
            EndContext();
#line 225 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
        }

#line default
#line hidden
            BeginContext(6478, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 227 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
        // Picks the dialog language. Both branches POST to StopScheduled with the Guid as the id
        // parameter.
        if (Thread.CurrentThread.CurrentUICulture.Name != "en-US")
        {

#line default
#line hidden
            BeginContext(6597, 418, true);
            // A confirmed cancel POSTs to StopScheduled and reloads on success, so the cancelled
            // row drops out of the redisplayed table.
            WriteLiteral(@"
        bootbox.confirm(""Sind Sie sicher, dass dieser geplante Workflow abgebrochen werden soll?"", function (result) {
            if (result == true) {

                $.ajax({
                    type: ""POST"",
                    url: ""/Inbox/StopScheduled?id="" + guid,
                    success: function () { window.location.reload(); }
                });

            }
        });
              ");
            EndContext();
#line 243 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
        }
        else
        {

#line default
#line hidden
            BeginContext(7081, 400, true);
            // English cancel-schedule dialog, calling the same StopScheduled endpoint as the
            // German branch.
            WriteLiteral(@"
        bootbox.confirm(""Are you sure you want to cancel this scheduled workflow?"", function (result) {
            if (result == true) {

                $.ajax({
                    type: ""POST"",
                    url: ""/Inbox/StopScheduled?id="" + guid,
                    success: function () { window.location.reload(); }
                });

            }
        });
           ");
            EndContext();
#line 260 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
        }

#line default
#line hidden
            BeginContext(7503, 56, true);
            // Opens confirmDialogRunning. Unlike the other stop dialogs, its request sends the
            // value under a parameter named guid, not id.
            WriteLiteral("\r\n    }\r\n\r\n    function confirmDialogRunning(guid) {\r\n\r\n");
            EndContext();
#line 268 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
         // Locale defaults for stopping a running workflow, emitted only for cultures other than
         // "en-US".
         if (Thread.CurrentThread.CurrentUICulture.Name != "en-US")
         { 

#line default
#line hidden
            BeginContext(7674, 144, true);
            WriteLiteral("\r\n         bootbox.setDefaults({\r\n             locale: \"de\",\r\n             backdrop: true,\r\n             animate: true,\r\n         });\r\n         ");
            EndContext();
#line 276 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
         }

#line default
#line hidden
            BeginContext(7838, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 278 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
         // Chooses the dialog language. Both branches POST to StopRunning?guid=.
         if (Thread.CurrentThread.CurrentUICulture.Name != "en-US")
         {

#line default
#line hidden
            BeginContext(7957, 410, true);
            // A confirmed stop POSTs to StopRunning with the guid and reloads on success.
            WriteLiteral(@"
        bootbox.confirm(""Sind Sie sicher, dass Sie dieser Lauf Workflow stoppen?"", function (result) {
             if (result == true) {

                 $.ajax({
                     type: ""POST"",
                     url: ""/Inbox/StopRunning?guid="" + guid,
                     success: function () { window.location.reload(); }
                 });

             }
         });
              ");
            EndContext();
#line 294 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
         }
         else
         {

#line default
#line hidden
            BeginContext(8433, 405, true);
            // English branch with the same StopRunning request.
            WriteLiteral(@"
         bootbox.confirm(""Are you sure you want to stop this running workflow?"", function (result) {
             if (result == true) {

                 $.ajax({
                     type: ""POST"",
                     url: ""/Inbox/StopRunning?guid="" + guid,
                     success: function () { window.location.reload(); }
                 });

             }
         });
           ");
            EndContext();
#line 311 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
         }

#line default
#line hidden
            BeginContext(8860, 1142, true);
            // showScheduleOnceModal shows a loader, loads the details HTML into
            // #scheduleOnceModalContent, and then opens the element with id display_ plus the
            // scheduler id. That element must come from the loaded HTML. On a non-200 status only
            // the loader is hidden. loadInfoModal clears tabs, fetches InfoModal with caching off,
            // and replaces #modal_container's content before showing it.
            WriteLiteral(@"
     }

    //display the non-repetitive schedule modal by schedule id
    function showScheduleOnceModal(wfSchedulerId) {
        $(""#modal-loader"").modal(""show"");
        $(""#scheduleOnceModalContent"").load(""/TaskScheduled/ShowScheduleOnceInfo?scheduleId="" + wfSchedulerId, function (response, status, xhr) {
            if (xhr.status == 200) {
                $(""#display_"" + wfSchedulerId).modal(""show"");
            }//otherwise check the error logs
            $(""#modal-loader"").modal(""hide"");
        });
    }

    function loadInfoModal(workflowID) {
        clearTabs();

        $.ajax({
            url: '/Tasks/InfoModal?taskID=' + workflowID,
            cache: false,
            async:true,
            success: function (data) {
                $('#modal_container').html('').append($(data));
                $('#modal_container').modal(""show"");
            }
        });
    }

</script>

<div style=""overflow:auto"">
    <table class=""table table-inbox table-striped table");
            // This literal continues the table's class attribute from the previous call, so the
            // two pieces join to read "table-hover". It then opens the header row; the header
            // widths total 99 percent.
            WriteLiteral("-hover\">\r\n        <thead>\r\n            <tr>\r\n                <th width=\"3%;\">#</th>\r\n                <th width=\"30%;\">");
            EndContext();
            BeginContext(10003, 17, false);
#line 363 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
                            // The header cells are localized resource strings, HTML-encoded by
                            // Write. Their order must match the cell order written for each row
                            // further down.
                            Write(Inbox.DisplayName);

#line default
#line hidden
            EndContext();
            BeginContext(10020, 39, true);
            WriteLiteral("</th>\r\n                <th width=\"7%;\">");
            EndContext();
            BeginContext(10060, 15, false);
#line 364 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
                          // Heads the third column, which each row fills with the workflow's
                          // WFTimestamp.
                          Write(Inbox.Timestamp);

#line default
#line hidden
            EndContext();
            BeginContext(10075, 40, true);
            WriteLiteral("</th>\r\n                <th width=\"25%;\">");
            EndContext();
            BeginContext(10116, 15, false);
#line 365 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
                           // Heads the column filled with the lowercased domain and identifier
                           // built for each row.
                           Write(Inbox.Startedby);

#line default
#line hidden
            EndContext();
            BeginContext(10131, 39, true);
            WriteLiteral("</th>\r\n                <th width=\"6%;\">");
            EndContext();
            BeginContext(10171, 20, false);
#line 366 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
                          // Heads the yes/no column. A row shows Yes here when OnlyUserView is not
                          // true.
                          Write(Tasks.ViewByAllUsers);

#line default
#line hidden
            EndContext();
            BeginContext(10191, 39, true);
            WriteLiteral("</th>\r\n                <th width=\"8%;\">");
            EndContext();
            BeginContext(10231, 19, false);
#line 367 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
                          // Heads the column filled with each row's Timestamp, not with
                          // WFTimestamp.
                          Write(Inbox.Submittedtime);

#line default
#line hidden
            EndContext();
            BeginContext(10250, 39, true);
            WriteLiteral("</th>\r\n                <th width=\"8%;\">");
            EndContext();
            BeginContext(10290, 17, false);
#line 368 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
                          // Heads the column that shows either the next ScheduleTime or the
                          // localized Deactivated text.
                          Write(Inbox.NextRunTime);

#line default
#line hidden
            EndContext();
            BeginContext(10307, 40, true);
            WriteLiteral("</th>\r\n                <th width=\"12%;\">");
            EndContext();
            BeginContext(10348, 12, false);
#line 369 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
                           // Heads the last column, which holds the per-row buttons.
                           Write(Inbox.Action);

#line default
#line hidden
            EndContext();
            BeginContext(10360, 69, true);
            // Closes the header and opens tbody. When there are no rows, tbody stays empty but the
            // header row is still written.
            WriteLiteral("</th>\r\n\r\n            </tr>\r\n        </thead>\r\n\r\n        <tbody>\r\n\r\n\r\n");
            EndContext();
#line 377 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
             // If the ViewData entry is missing, no rows are written. The same entry is then cast
             // to a list of WorkflowStartParametersDto for the loop.
             if (ViewData["scheduledWF"] != null)
            {
                // Builds one table row per scheduled workflow, in list order. Nothing here sorts
                // or filters the items.
                foreach (var sWf in ViewData["scheduledWF"] as List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowStartParametersDto>)
                {
                    // Splits the group child's display name on backslashes. For example,
                    // "DOM\name" gives two parts, so Domain is "DOM". A name with no backslash, or
                    // with more than one, leaves Domain empty.
                    var divideUser = sWf.GroupChildDisplayName.Split(new string[] { @"\" }, StringSplitOptions.None);
                    string Domain = string.Empty;
                    if (divideUser.Length == 2)
                    {
                        Domain = divideUser[0];
                    }
                    // The shown user always pairs the domain from GroupChildDisplayName with
                    // GroupChildIdentifier, not with the name part of the split. With an empty
                    // Domain the result starts with a lone backslash, for example "\id".
                    string displayUser = Domain + @"\" + sWf.GroupChildIdentifier;

#line default
#line hidden
            BeginContext(11001, 81, true);
            // The first cell is only a status icon. Its tooltip is the localized Scheduled text.
            WriteLiteral("                    <tr>\r\n                        <td><span class=\"state-pending\"");
            EndContext();
            // When an attribute has a single dynamic value, it is written only if that value is
            // not null or false. That covers the title attributes in this row.
            BeginWriteAttribute("title", " title=\"", 11082, "\"", 11106, 1);
#line 386 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
WriteAttributeValue("", 11090, Inbox.Scheduled, 11090, 16, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(11107, 67, true);
            WriteLiteral("></span></td>\r\n                        <td class=\"table-responsive\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 11174, "\"", 11206, 1);
#line 387 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
// The workflow name is written both as the tooltip and as the cell text. The table-responsive
// class lets long names wrap instead of widening the table.
WriteAttributeValue("", 11182, sWf.WorkflowDisplayName, 11182, 24, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(11207, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(11209, 23, false);
#line 387 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
                                                                                  Write(sWf.WorkflowDisplayName);

#line default
#line hidden
            EndContext();
            BeginContext(11232, 35, true);
            WriteLiteral("</td>\r\n                        <td>");
            EndContext();
            BeginContext(11268, 99, false);
#line 388 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
                       // Formats WFTimestamp with the shared date format and the invariant
                       // culture, so the text is the same whichever UI culture chose the dialog
                       // language.
                       Write(sWf.WFTimestamp.ToString(RALVIDOR.Helpers.Constants.DefaultFullDateFormat, System.Globalization.CultureInfo.InvariantCulture));

#line default
#line hidden
            EndContext();
            BeginContext(11367, 55, true);
            WriteLiteral("</td>\r\n                        <td class=\"textOverflow\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 11422, "\"", 11445, 1);
#line 389 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
// ToLower uses the current culture. The same lowercased value is written as the tooltip and as the
// cell text, so text clipped by textOverflow can still be read in full on hover.
WriteAttributeValue("", 11430, displayUser.ToLower(), 11430, 15, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(11446, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(11448, 14, false);
#line 389 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
                                                                                                  Write(displayUser.ToLower());

#line default
#line hidden
            EndContext();
            BeginContext(11462, 35, true);
            WriteLiteral("</td>\r\n                        <td>");
            EndContext();
            BeginContext(11499, 72, false);
#line 390 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
                       // The negation means a null or false OnlyUserView shows Yes and only true
                       // shows No. This matches the ViewByAllUsers heading.
                       Write(!sWf.OnlyUserView.GetValueOrDefault() ? Resources.Shared.Yes : Resources.Shared.No);

#line default
#line hidden
            EndContext();
            BeginContext(11572, 35, true);
            WriteLiteral("</td>\r\n                        <td>");
            EndContext();
            BeginContext(11608, 97, false);
#line 391 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
                       // Timestamp uses the same format and invariant culture as WFTimestamp
                       // above, so both date columns read alike.
                       Write(sWf.Timestamp.ToString(RALVIDOR.Helpers.Constants.DefaultFullDateFormat, System.Globalization.CultureInfo.InvariantCulture));

#line default
#line hidden
            EndContext();
            BeginContext(11705, 37, true);
            WriteLiteral("</td>\r\n                        <td>\r\n");
            EndContext();
#line 393 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
                             // A null ScheduleWfState compares as the enum's default value. The
                             // cell shows the localized Deactivated text in place of a date only
                             // when the state equals Deactivated.
                             if (sWf.ScheduleWfState.GetValueOrDefault() == RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums.ScheduleWfState.Deactivated)
                            {

#line default
#line hidden
            BeginContext(11937, 17, false);
#line 394 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
                           Write(Tasks.Deactivated);

#line default
#line hidden
            EndContext();
#line 394 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
                            }
                            else
                            {

#line default
#line hidden
            BeginContext(12085, 101, false);
#line 395 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
                           // The null-conditional operator turns a missing ScheduleTime into null.
                           // Write then writes nothing, so the cell is left empty.
                           Write(sWf.ScheduleTime?.ToString(RALVIDOR.Helpers.Constants.DefaultFullDateFormat, System.Globalization.CultureInfo.InvariantCulture));

#line default
#line hidden
            EndContext();
#line 396 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
                                }

#line default
#line hidden
            BeginContext(12219, 136, true);
            // Opens the actions cell. Its buttons are stacked with line breaks inside a
            // left-floated div.
            WriteLiteral("                        </td>\r\n                        <td>\r\n                            <div style=\"text-align: center; float: left\">\r\n");
            EndContext();
#line 399 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
                                 // This repeats the state test from the date cell so the first
                                 // button toggles. A deactivated schedule gets Activate, and every
                                 // other state gets Deactivate.
                                 if (sWf.ScheduleWfState.GetValueOrDefault() == RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums.ScheduleWfState.Deactivated)
                                {

#line default
#line hidden
            BeginContext(12525, 47, true);
            WriteLiteral("                                    <a href=\"#\"");
            EndContext();
            // The four attribute parts here must match the count of 4 passed in. Together they
            // produce activateScheduledWf('<Guid>');return false;, and return false keeps href="#"
            // from jumping the page.
            BeginWriteAttribute("onclick", " onclick=\"", 12572, "\"", 12628, 4);
            WriteAttributeValue("", 12582, "activateScheduledWf(\'", 12582, 21, true);
#line 401 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
WriteAttributeValue("", 12603, sWf.Guid, 12603, 9, false);

#line default
#line hidden
            WriteAttributeValue("", 12612, "\');return", 12612, 9, true);
            WriteAttributeValue(" ", 12621, "false;", 12622, 7, true);
            EndWriteAttribute();
            BeginContext(12629, 51, true);
            // Both toggle buttons carry the btn-schedule-active class; only their text, tooltip
            // and called function differ.
            WriteLiteral(" class=\"btn btn-success btn-xs btn-schedule-active\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 12680, "\"", 12703, 1);
#line 401 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
// The tooltip and the link text both use the localized Activate string.
WriteAttributeValue("", 12688, Tasks.Activate, 12688, 15, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(12704, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(12706, 14, false);
#line 401 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
                                                                                                                                 Write(Tasks.Activate);

#line default
#line hidden
            EndContext();
            BeginContext(12720, 12, true);
            WriteLiteral("</a><br />\r\n");
            EndContext();
#line 402 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
                                }
                                else
                                {

#line default
#line hidden
            BeginContext(12840, 47, true);
            WriteLiteral("                                    <a href=\"#\"");
            EndContext();
            // Same shape as the Activate link, but it calls deactivateScheduledWf with the row's
            // Guid. The Guid is HTML-encoded into a single-quoted JavaScript argument.
            BeginWriteAttribute("onclick", " onclick=\"", 12887, "\"", 12945, 4);
            WriteAttributeValue("", 12897, "deactivateScheduledWf(\'", 12897, 23, true);
#line 405 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
WriteAttributeValue("", 12920, sWf.Guid, 12920, 9, false);

#line default
#line hidden
            WriteAttributeValue("", 12929, "\');return", 12929, 9, true);
            WriteAttributeValue(" ", 12938, "false;", 12939, 7, true);
            EndWriteAttribute();
            BeginContext(12946, 51, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-schedule-active\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 12997, "\"", 13022, 1);
#line 405 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
// The tooltip and the link text both use the localized Deactivate string.
WriteAttributeValue("", 13005, Tasks.Deactivate, 13005, 17, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(13023, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(13025, 16, false);
#line 405 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
                                                                                                                                   Write(Tasks.Deactivate);

#line default
#line hidden
            EndContext();
            BeginContext(13041, 12, true);
            WriteLiteral("</a><br />\r\n");
            EndContext();
#line 406 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
                                }

#line default
#line hidden
            BeginContext(13088, 45, true);
            WriteLiteral("\r\n                                <a href=\"#\"");
            EndContext();
            // Ten parts, matching the count passed in. With TimestampId 12 and WFSchedulerId 34,
            // the output is showStartTaskForm(12,escape('…'), 34, escape('…')). The numeric ids
            // are written bare, with no quotes.
            BeginWriteAttribute("onclick", " onclick=\"", 13133, "\"", 13330, 10);
            WriteAttributeValue("", 13143, "showStartTaskForm(", 13143, 18, true);
#line 407 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
WriteAttributeValue("", 13161, sWf.TimestampId, 13161, 16, false);

#line default
#line hidden
            WriteAttributeValue("", 13177, ",escape(\'", 13177, 9, true);
#line 407 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
// JavaScriptStringEncode escapes quotes and backslashes so the name cannot end the single-quoted
// literal early. The attribute writer then HTML-encodes the result, and the browser's escape()
// re-encodes the decoded string before passing it on.
WriteAttributeValue("", 13186, HttpUtility.JavaScriptStringEncode(sWf.WorkflowDisplayName), 13186, 60, false);

#line default
#line hidden
            WriteAttributeValue("", 13246, "\'),", 13246, 3, true);
            // This part's leading space prefix puts a space after the comma, which is why a space
            // appears before the scheduler id in the output.
            WriteAttributeValue(" ", 13249, 
#line 407 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
                                                                              sWf.WFSchedulerId

#line default
#line hidden
, 13250, 18, false);
            WriteAttributeValue("", 13268, ",", 13268, 1, true);
            WriteAttributeValue(" ", 13269, "escape(\'", 13270, 9, true);
#line 407 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
// Comments get the same two-step encoding as the workflow name and are passed as the last
// argument.
WriteAttributeValue("", 13278, HttpUtility.JavaScriptStringEncode(sWf.Comments), 13278, 49, false);

#line default
#line hidden
            WriteAttributeValue("", 13327, "\'))", 13327, 3, true);
            EndWriteAttribute();
            BeginContext(13331, 50, true);
            // The Edit link has no title attribute, unlike the other action links in this cell.
            WriteLiteral(" class=\"btn btn-success btn-xs btn-schedule-edit\">");
            EndContext();
            BeginContext(13382, 11, false);
#line 407 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
                                                                                                                                                                               Write(Shared.Edit);

#line default
#line hidden
            EndContext();
            BeginContext(13393, 57, true);
            WriteLiteral("</a><br />\r\n\r\n                                <a href=\"#\"");
            EndContext();
            // The stop link calls confirmDialogScheduled with the Guid, which asks first and then
            // POSTs to StopScheduled. It does not use the running or approval stop dialogs.
            BeginWriteAttribute("onclick", " onclick=\"", 13450, "\"", 13509, 4);
            WriteAttributeValue("", 13460, "confirmDialogScheduled(\'", 13460, 24, true);
#line 409 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
WriteAttributeValue("", 13484, sWf.Guid, 13484, 9, false);

#line default
#line hidden
            WriteAttributeValue("", 13493, "\');return", 13493, 9, true);
            WriteAttributeValue(" ", 13502, "false;", 13503, 7, true);
            EndWriteAttribute();
            BeginContext(13510, 49, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-schedule-stop\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 13559, "\"", 13578, 1);
#line 409 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
// The stop link's tooltip and text use the localized Stop string.
WriteAttributeValue("", 13567, Inbox.Stop, 13567, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(13579, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(13581, 10, false);
#line 409 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
                                                                                                                                        Write(Inbox.Stop);

#line default
#line hidden
            EndContext();
            BeginContext(13591, 125, true);
            // The details link sets data-toggle="modal" and href="#". Its onclick, written next,
            // decides what opens by loading the content first.
            WriteLiteral("</a><br />\r\n\r\n                                <a data-toggle=\"modal\" href=\"#\" class=\"btn btn-success btn-xs btn-view-details\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 13716, "\"", 13740, 1);
#line 411 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
WriteAttributeValue("", 13724, History.Details, 13724, 16, false);

#line default
#line hidden
            EndWriteAttribute();
            // Passes WFSchedulerId unquoted, so the value must be valid as a JavaScript literal.
            // It also forms the display_ element id that showScheduleOnceModal opens.
            BeginWriteAttribute("onclick", " onclick=\"", 13741, "\"", 13794, 3);
            WriteAttributeValue("", 13751, "showScheduleOnceModal(", 13751, 22, true);
#line 411 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
WriteAttributeValue("", 13773, sWf.WFSchedulerId, 13773, 20, false);

#line default
#line hidden
            WriteAttributeValue("", 13793, ")", 13793, 1, true);
            EndWriteAttribute();
            BeginContext(13795, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(13797, 15, false);
#line 411 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
                                                                                                                                              // The details link's tooltip and text use the
                                                                                                                                              // localized Details string.
                                                                                                                                              Write(History.Details);

#line default
#line hidden
            EndContext();
            BeginContext(13812, 106, true);
            // Closes the actions cell and the row. The loop writes the next item's row, if there
            // is one, after this.
            WriteLiteral("</a><br />\r\n                            </div>\r\n                        </td>\r\n                    </tr>\r\n");
            EndContext();
#line 414 "c:\Users\devuser\Desktop\RALVIDORFlowsterV1\Release\Code\RALVIDORFlowster\RALVIDOR.Flowster.Web\Views\TaskScheduled\ScheduledTasksTable.cshtml"
                }
            }

#line default
#line hidden
            BeginContext(13952, 137, true);
            // Closes the table. The empty scheduleOnceModalContent div is the target that
            // showScheduleOnceModal loads details into, so it must keep this id.
            WriteLiteral("        </tbody>\r\n    </table>\r\n</div>\r\n<div id=\"scheduleOnceModalContent\">\r\n    <!--Display the schedule once modal content-->\r\n</div>\r\n");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// The RazorInject properties are filled by the view framework after construction and
        /// before ExecuteAsync runs. The private setters keep page code from replacing them.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        /// <summary>
        /// Html is typed to the page's model type, WorkflowScheduleDto, so model-bound helpers
        /// would work against that type rather than the list read from ViewData.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowScheduleDto> Html { get; private set; }
    }
}
#pragma warning restore 1591
