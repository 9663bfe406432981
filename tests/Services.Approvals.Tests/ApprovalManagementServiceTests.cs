using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Moq;
using Npgsql;
using RALVIDOR;
using RALVIDOR.Flowster.ApprovalManagementService;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using Xunit;
using TenantDatabase = RALVIDOR.Flowster.DAL.TenantLibrary.Database.Database;

namespace Services.Approvals.Tests
{
    /// <summary>
    /// The approval service on its own tenant database (flowster_approvals_*), created from the
    /// context, with the rows each test writes: a workflow whose start needs the approval of the
    /// role "Approvers" (one user), a submitter and a user outside the role.
    /// </summary>
    public class ApprovalManagementServiceTests : IDisposable
    {
        static readonly string ServerConnection = Environment.GetEnvironmentVariable("FLOWSTER_TEST_DB")
            ?? "Host=localhost;Port=5432;Username=postgres;Password=postgres";

        readonly TenantDatabase database;
        readonly FlowsterContext context;
        readonly ApprovalManagementService service;
        readonly GroupChild approver, submitter, outsider;
        readonly Role role;
        readonly ApprovalDetail detail;

        public ApprovalManagementServiceTests()
        {
            var server = new NpgsqlConnectionStringBuilder(ServerConnection);
            database = new TenantDatabase
            {
                ServerName = server.Host,
                SqlInstance = server.Port.ToString(),
                DbName = "flowster_approvals_" + Guid.NewGuid().ToString("N").Substring(0, 12),
                SQLAuthUser = server.Username,
                SqlAuthPassword = Encrypt.WithAES(server.Password, Globals.GetString(Globals.lsb))
            };
            context = new FlowsterContext(database);
            context.Database.EnsureCreated();

            var userType = new GroupChildType { Id = (int)GroupChildTypeEnum.User, Type = "User" };
            approver = new GroupChild { Identifier = "approver", Domain = "corp", GroupChildType = userType };
            submitter = new GroupChild { Identifier = "submitter", Domain = "corp", GroupChildType = userType };
            outsider = new GroupChild { Identifier = "outsider", Domain = "corp", GroupChildType = userType };
            role = new Role { Name = "Approvers", ApproveByAll = false, SequentialApproval = false };
            role.RoleUser.Add(new RoleUser { GroupChild = approver });
            context.AddRange(approver, submitter, outsider);
            context.SaveChanges();

            var version = new WfVersion { Name = "1.0", WfDisplayName = new WfDisplayName { DisplayName = "Restart service", Category = new Category { Name = "Operations" } } };
            var action = new WfTimestamp { WfVersion = version, Timestamp = DateTime.UtcNow, Filename = "Restart.xaml", Type = "workflow", Description = "restart", Source = "<Activity />", IdRuntimeGroup = 1 };
            var approval = new WfTimestamp { WfVersion = version, Timestamp = DateTime.UtcNow, Filename = "Approve.xaml", Type = "workflow", Description = "approve", Source = "<Activity />" };
            approval.RoleMapping.Add(new RoleMapping { Role = role });
            detail = new ApprovalDetail
            {
                ApprovalMapping = new ApprovalMapping { WfTimestampAction = action, WfTimestampApproval = approval, DaysValid = 7 },
                Status = ApprovalDetailsStatusEnum.toBeApproved.ToString(),
                SubmittedAt = DateTime.UtcNow,
                IdGroupChildSubmittedBy = submitter.Id,
                Comments = "",
                SubmitterEmail = "submitter@corp"
            };
            context.Add(detail);
            context.SaveChanges();

            // The collaborators the service calls on these paths (user, approval-role and logging
            // services; their parts are not built yet), answering from the same database.
            var users = new Mock<IUserManagementService>();
            users.Setup(u => u.GetUserById(It.IsAny<int>())).Returns((int id) => Task.FromResult(ToDto(id)));
            var roles = new Mock<IApprovalRolesManagementService>();
            roles.Setup(r => r.GetAssignedUsersAndGroups(It.IsAny<Role>())).Returns((Role r) =>
            {
                var rights = new ApprovalRightsVM();
                rights.Users.AddRange(r.RoleUser.Select(ru => ToDto(ru.IdGroupChild)));
                rights.UsersApproval.AddRange(rights.Users);
                return Task.FromResult(rights);
            });
            var logging = new Mock<ILoggingService>();
            logging.Setup(l => l.LogException(It.IsAny<string>(), It.IsAny<Exception>())).ReturnsAsync(true);

            service = new ApprovalManagementService(context, users.Object, null, roles.Object, null, null, null, logging.Object, null);
        }

        GroupChildDto ToDto(int id)
        {
            using (var lookup = new FlowsterContext(database))
            {
                var child = lookup.GroupChild.Include(g => g.GroupChildMapping).SingleOrDefault(g => g.Id == id);
                return child == null ? null : new GroupChildDto(child);
            }
        }

        public void Dispose()
        {
            context.Database.EnsureDeleted();
            context.Dispose();
        }

        [Fact]
        public async Task Approval_details_of_a_workflow_name_it_its_submitter_and_the_roles_still_to_vote()
        {
            var details = await service.GetApprovalDetailById(detail.Id);
            Assert.Equal("Restart service", details.TimestampActionName);
            Assert.Equal(ApprovalDetailsStatusEnum.toBeApproved, details.Status);
            Assert.Equal("submitter", details.SubmitedBy.Identifier);
            Assert.Equal(7, details.Mapping.DaysValid);

            var open = Assert.Single(await service.GetTimestampsApproval(approver.Id));
            Assert.True(open.CanVote);
            Assert.Equal("Approvers", Assert.Single(open.RolesRemaining).Name);
        }

        [Theory]
        [InlineData(VoteTypeEnum.yes, ApprovalDetailsStatusEnum.approved)]
        [InlineData(VoteTypeEnum.no, ApprovalDetailsStatusEnum.denied)]
        public async Task A_vote_of_the_role_leaves_no_role_to_vote_and_the_approval_takes_its_status(VoteTypeEnum vote, ApprovalDetailsStatusEnum status)
        {
            context.Vote.Add(new Vote { IdApprovalDetail = detail.Id, IdGroupChild = approver.Id, IdRole = role.Id, RoleVoted = vote.ToString(), Timestamp = DateTime.UtcNow });
            context.SaveChanges();

            var details = await service.ProcessDetails(approver.Id, detail.Id);
            Assert.False(details.CanVote);
            Assert.Empty(details.RolesRemaining);
            Assert.Equal(vote, Assert.Single(details.Votes).ApprovedVote);

            Assert.True(await service.SetStatus(detail.Id, status));
            using (var check = new FlowsterContext(database))
                Assert.Equal(status.ToString(), check.ApprovalDetail.Single(d => d.Id == detail.Id).Status);
        }

        [Fact]
        public async Task An_approval_activity_needs_a_vote_until_one_is_cast_then_takes_the_status_given()
        {
            var wfGuid = Guid.NewGuid().ToString();
            var activityDetail = new ActivityApprovalDetail { WfGuid = wfGuid, IdRole = role.Id, Status = ApprovalDetailsStatusEnum.toBeApproved.ToString(), SubmitterEmail = "submitter@corp", SubmittedAt = DateTime.UtcNow, DaysValid = 7, IdGroupChildSubmittedBy = submitter.Id };
            context.ActivityApprovalDetail.Add(activityDetail);
            context.SaveChanges();

            var details = await service.GetDetailsForApprovalFromActivity(wfGuid);
            Assert.True(await service.IsVoteNeededForActivityApproval(details));

            context.ActivityApprovalVote.Add(new ActivityApprovalVote { IdActivityApprovalDetail = activityDetail.Id, IdGroupChild = approver.Id, Timestamp = DateTime.UtcNow, Voted = "no" });
            context.SaveChanges();
            Assert.False(await service.IsVoteNeededForActivityApproval(details));

            Assert.True(await service.ChangeStatusForApprovalFromActivity(wfGuid, ApprovalDetailsStatusEnum.denied.ToString()));
            Assert.Equal("denied", (await service.GetDetailsForApprovalFromActivity(wfGuid)).Status);
        }

        [Fact]
        public async Task Unknown_ids_are_answered_with_null_or_false()
        {
            Assert.Null(await service.GetApprovalDetailById(detail.Id + 1000));
            Assert.Null(await service.GetDetailsForApprovalFromActivity(Guid.NewGuid().ToString()));
            Assert.False(await service.ChangeStatusForApprovalFromActivity(Guid.NewGuid().ToString(), "approved"));
            Assert.False(await service.StopApprovalFromActivity(12345));
        }

        [Fact]
        public async Task A_user_outside_the_role_may_not_vote_and_sees_no_approval()
        {
            Assert.False((await service.ProcessDetails(outsider.Id, detail.Id)).CanVote);
            Assert.Empty(await service.GetTimestampsApproval(outsider.Id));
        }

        [Fact]
        public async Task A_workflow_is_in_an_approval_process_while_an_approval_of_it_waits()
        {
            Assert.True(await service.IsTimestampUsedInApprovalProcess(detail.IdWfTimestamp));
            await service.SetStatus(detail.Id, ApprovalDetailsStatusEnum.approved);
            Assert.False(await service.IsTimestampUsedInApprovalProcess(detail.IdWfTimestamp));
        }

        [Fact]
        public async Task Stopping_an_approval_activity_removes_the_pending_detail_with_its_votes_only()
        {
            var stopped = new ActivityApprovalDetail { WfGuid = "a", IdRole = role.Id, Status = "toBeApproved", SubmitterEmail = "s", SubmittedAt = DateTime.UtcNow, IdGroupChildSubmittedBy = submitter.Id };
            var other = new ActivityApprovalDetail { WfGuid = "b", IdRole = role.Id, Status = "toBeApproved", SubmitterEmail = "s", SubmittedAt = DateTime.UtcNow, IdGroupChildSubmittedBy = submitter.Id };
            // Written one at a time, the other detail's vote first, so vote ids and detail ids
            // differ.
            context.Add(stopped);
            context.SaveChanges();
            context.Add(other);
            context.SaveChanges();
            context.Add(new ActivityApprovalVote { IdActivityApprovalDetail = other.Id, IdGroupChild = approver.Id, Voted = "yes", Timestamp = DateTime.UtcNow });
            context.SaveChanges();
            context.Add(new ActivityApprovalVote { IdActivityApprovalDetail = stopped.Id, IdGroupChild = approver.Id, Voted = "yes", Timestamp = DateTime.UtcNow });
            context.SaveChanges();

            Assert.True(await service.StopApprovalFromActivity(stopped.Id));
            using (var check = new FlowsterContext(database))
            {
                Assert.Equal("b", check.ActivityApprovalDetail.Single().WfGuid);
                Assert.Equal(other.Id, check.ActivityApprovalVote.Single().IdActivityApprovalDetail);
            }
        }
    }
}
