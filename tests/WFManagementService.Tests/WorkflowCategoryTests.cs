using System;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using Xunit;

namespace WFManagementService.Tests
{
    public class WorkflowCategoryTests : IClassFixture<WorkflowServiceFixture>
    {
        readonly WorkflowServiceFixture _db;

        public WorkflowCategoryTests(WorkflowServiceFixture db)
        {
            _db = db;
        }

        [Fact]
        public async Task Import_finds_an_existing_category_under_its_parent_by_name_in_any_case()
        {
            var name = "Imports " + Guid.NewGuid().ToString("N").Substring(0, 8);
            var category = new Category { Name = name, ParentId = -1, OrderIndex = 1 };
            using (var context = _db.NewContext())
            {
                context.Category.Add(category);
                context.SaveChanges();
            }

            using (var context = _db.NewContext())
            {
                var service = _db.CreateService(context);
                Assert.Equal(category.Id, await service.CategoryExists(name.ToUpper()));
                Assert.Equal(-1, await service.CategoryExists(name, category.Id));
            }
        }
    }
}
