/*
 * Returns, as JSON, the workflow categories in which the signed-in user or one of the user's
 * groups has assigned workflows, along with their parent or child categories and per-category
 * closed and in-work counts. The user's id, AD group names and group containers are read from
 * session, or loaded from the services and cached there. One async task per candidate category
 * checks its timestamps and collects matching categories into a concurrent bag. The result is then
 * widened through the parent and child links, ordered by OrderIndex, given icons, subcategories,
 * counts and a Category or ChildCategory parameter, and returned. Any exception outside the
 * per-category try block becomes a 404 carrying the exception.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Services.Extensions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore.Internal;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using RALVIDOR.Flowster.Web.Helper;

namespace Web.Controllers
{
    [Authorize(AuthenticationSchemes = "Cookies,TokenCookie")]
    public partial class TasksController : Controller
    {
        [HttpGet]
        public async Task<ActionResult> GetAllCategories()
        {
            var bag_wfts_assigned_to_me = new ConcurrentBag<WorkflowTimestampDto>();
            List<string> groupsByUser = HttpContext.Session.GetObjectFromJson<List<string>>("groupsByUser");            
            var stopwatch = new Stopwatch();

            
            try
            {
                string username = HttpContext.User.Identity.Name.Split('\\')[1];
                string domain = HttpContext.User.Identity.Name.Split('\\')[0];
                var userdetails = HttpContext.User.Identity.Name.Split('\\');
                userdetails = User.Identity.Name.Split('\\');
                // OrganizationID must already be in session, because Int32.Parse throws on a
                // missing or non-numeric value.
                int userID = await _userService.UserIDByUsername(Int32.Parse(HttpContext.Session.GetString("OrganizationID")), userdetails[1]);

                //получаем список категорий в которых есть назанченные пользователю или его группам процессы
                var _catIds = await _tasksService.GetCategIdsWithAssignedWfts(2000000000, userID, username, domain); //временно используем 2М для получения любого кол-ва категорий

                var _categoriesIds = getAllCategIds(_catIds); //весь перечень id категорий, найденных в _catIds, и всех их родителей
                                                              //запрашиваем категории по списку ids, предварительно удаление дубликатов, чтобы избежать ошибок
                var _catsList = (await _tasksService.GetAllCategories(_categoriesIds.Distinct().ToList())).OrderBy(x => x.OrderIndex).ToList();



                bool isAdmin = false;

                // Either administrative role sets isAdmin, which is passed to both the timestamp
                // and the count queries.
                if (HttpContext.Session.GetString("Role") == RolesHelper.Administrator || HttpContext.Session.GetString("Role") == RolesHelper.OrganizationAdmin)
                {
                    isAdmin = true;
                }

                // UserGroups holds group containers with ids, used below for matching by id; it is
                // loaded once and then reused from session.
                var userGroups = HttpContext.Session.GetObjectFromJson<List<GroupContainerDto>>("UserGroups");

                if (userGroups == null)
                {
                    userGroups = await GetGroupsForUser(User.Identity.Name);
                    HttpContext.Session.SetObjectAsJson("UserGroups", userGroups);
                    Console.WriteLine(DateTime.Now.ToString() + " DEBUG - GetAllCategories: userGroups is null. Get userGroups and put to session");
                }
                else
                {
                    Console.WriteLine(DateTime.Now.ToString() + " DEBUG - GetAllCategories: userGroups is not null");                    
                }

                // groupsByUser holds AD group names, usually in domain\group form, used below for
                // matching by name; like UserGroups it is cached in session after the first load.
                if (groupsByUser == null)
                {
                    groupsByUser = await _userService.GetADGroupsByUsername(username, domain);
                    HttpContext.Session.SetObjectAsJson("groupsByUser", groupsByUser);
                    Console.WriteLine(DateTime.Now.ToString() + " DEBUG - GetAllCategories: groups by user == null: " + groupsByUser.Join(";"));
                }

                // Categories that pass the check are added from concurrently running tasks, so a
                // ConcurrentBag is used instead of a List.
                ConcurrentBag<WorkflowCategoryDto> bag_catsList = new ConcurrentBag<WorkflowCategoryDto>();

                // Select is deferred, so none of these lambdas runs until Task.WhenAll enumerates
                // _catsTasks.
                var _catsTasks = _catsList.Select(async cat => // tasks
                {
                    //getting wf assigned to user
                    stopwatch.Restart();
                    // This call is outside the inner try, so a failure here propagates through
                    // Task.WhenAll to the outer catch.
                    var wfs = await _tasksService.GetTimestampsForCateg(cat.IdCategory, userID, username, domain, isAdmin, groupsByUser);
                    Console.WriteLine(DateTime.Now.ToString() + " var wfs = await _tasksService.GetTimestampsForCateg(cat.IdCategory, userID, username, domain, groupByUser); takes=" + stopwatch.Elapsed.TotalSeconds);
                    stopwatch.Stop();

                    try
                    {
                        foreach (var wf in wfs)
                        {
                            Console.WriteLine(DateTime.Now.ToString() + " DEBUG - GetAllCategories:timestamps for category: " + wf.Filename);
                            List<GroupContainerDto> wfgroups = wf.Groups;
                            foreach (var u in wf.Users)
                            {
                                // The if guards only the Add on the next line. The braced block
                                // that follows runs for every entry in wf.Users, comparing its
                                // Identifier with each of the user's AD group names.
                                if (((GroupUserBaseDto)u).Id == userID) // assigned to user
                                    bag_wfts_assigned_to_me.Add(wf);
                                {
                                    //проверяем, назначен ли группе пользователя хоть одна группа (UserGroups)
                                    foreach (var userGroup in groupsByUser)
                                    {
                                        //userGroup is in domain\group format and we should only take group
                                        string[] ug = userGroup.Split('\\');
                                        // Strips the domain, so "CORP\Sales" becomes "Sales" and a
                                        // bare "Sales" is kept as is. The comparison below ignores
                                        // case.
                                        string ugname = ""; //ug = domain\group
                                        if (ug.Length > 1)
                                            ugname = ug[1];
                                        else
                                            ugname = ug[0];
                                        if (u.Identifier.ToLower().Equals(ugname.ToLower()))
                                        {
                                            Console.WriteLine(DateTime.Now.ToString() + " DEBUG - GetAllCategories: Add WfTS to Bag. One of user groups assigned to the wfts");
                                            bag_wfts_assigned_to_me.Add(wf);
                                            break; //- если есть хотя бы одна сопоставленная группа, то выходим, т.к. процесс уже добавили в bag и нет смысла проверять остальное
                                        }
                                    }
                                }
                            }
                            // A second route to assignment: the workflow's groups are matched by
                            // id against the user's group containers. Only containers of type
                            // UserGroup count.
                            if (wfgroups != null && wfgroups.Count > 0)
                            {
                                if (userGroups == null)
                                {
                                    userGroups = await GetGroupsForUser(User.Identity.Name);
                                    HttpContext.Session.SetObjectAsJson("UserGroups", userGroups);
                                    Console.WriteLine(DateTime.Now.ToString() + " DEBUG - GetAllCategories: userGroups is null. Get userGroups and put to session");
                                }
                                else
                                {
                                    Console.WriteLine(DateTime.Now.ToString() + " DEBUG - GetAllCategories: userGroups is not null");
                                }

                                var assignedWfsToMyGroups = userGroups.Where(grp => wf.Groups.Any(ug => ug.Id == grp.Id && grp.GroupType == GroupTypeEnum.UserGroup)).ToList();
                                if(assignedWfsToMyGroups.Count > 0)
                                    bag_wfts_assigned_to_me.Add(wf);

                            }
                        }
                        // A workflow may be added more than once through the user, name and id
                        // routes; only whether the bag is non-empty is used here.
                        if (bag_wfts_assigned_to_me.Count > 0)
                        {
                            bag_catsList.Add(cat);
                            Console.WriteLine(DateTime.Now.ToString() + " DEBUG - GetAllCategories: assigned wfs in cat exist. Add cat: " + cat.Name);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors while matching a single category are only logged, so that
                        // category is left out and the remaining ones still finish.
                        Console.WriteLine(DateTime.Now.ToString() + " Prepairing the list of permitted timestamps - ERROR: " + ex.Message);
                    }
                });
                // Runs before any category lambda has started, because the tasks are only created
                // when Task.WhenAll enumerates _catsTasks below.
                bag_wfts_assigned_to_me.Clear(); //необходимо очистить перед повторным запуском цикла, чтобы не было дублирования

                await Task.WhenAll(_catsTasks);

                // The two steps below reduce catsList to the root categories (ParentId 0) that
                // passed the assignment check.
                var parentCatIds = new List<int>();
                foreach(var item in bag_catsList)
                {
                    if(item.ParentId== 0)
                    {
                        parentCatIds.Add(item.IdCategory);
                    }

                }

                #region menu cat


                var catsList = bag_catsList.ToList().Where(item=> parentCatIds.Contains(item.IdCategory));

                // True when the category is not among the categories loaded from the service.
                bool IsValidCategory(WorkflowCategoryDto cat)
                {
                    return !_catsList.Any(cl => cl.IdCategory == cat.IdCategory);
                }

                bool IsCategoryInCatsList(WorkflowCategoryDto x)
                {
                    return _catsList.Any(a => a.IdCategory != x.IdCategory);
                }

                // Same test as IsValidCategory: it keeps only linked categories that are not
                // already in _catsList.
                bool IsValidCategory1(WorkflowCategoryDto x)
                {
                    return !_catsList.Any(a => a.IdCategory == x.IdCategory);
                }

                // Gives linked parents and children that are missing from _catsList the OrderIndex
                // of x, and appends them and their own links, collected by checkCat, to catsList.
                void UpdateOrderIndex(WorkflowCategoryDto x)
                {

                    foreach (var cat in x.parentCategories.Where(IsValidCategory1))
                    {
                        cat.OrderIndex = x.OrderIndex;
                        catsList = catsList.Concat(checkCat(cat));
                    }
                    foreach (var cat in x.childCategories.Where(IsValidCategory1))
                    {
                        cat.OrderIndex = x.OrderIndex;
                        catsList = catsList.Concat(checkCat(cat));
                    }
                }

                // Recursively collects the parent and child categories not present in _catsList,
                // each followed by its own collected links.
                IList<WorkflowCategoryDto> checkCat(WorkflowCategoryDto cat)
                {
                    IList<WorkflowCategoryDto> list = new List<WorkflowCategoryDto>();

                    foreach (var cl in cat.parentCategories.Where(IsValidCategory1))
                    {
                        list.Add(cl);
                        list = list.Concat(checkCat(cl)).ToList();
                    }

                    foreach (var cl in cat.childCategories.Where(IsValidCategory))
                    {
                        list.Add(cl);
                        list = list.Concat(checkCat(cl)).ToList();
                    }

                    return list;
                }


                // The request path selects which kind of root is used below: snippet categories
                // under /Designer/, regular ones elsewhere.
                var isSnippet = false;
                if (HttpContext.Request.Path.ToString().Contains("/Designer/"))
                {
                    isSnippet = true;
                }

                // The Where is built on the catsList value captured here, so reassignments inside
                // UpdateOrderIndex do not change this loop. Each pass uses the same root, the
                // lowest positive OrderIndex of the chosen kind. If there is none, rootCategory is
                // null and UpdateOrderIndex throws into the outer catch.
                foreach (var item in catsList.Where(x => !x.IsSnippetCategory))
                {
                    var rootCategory = _catsList.Where(x => x.IsSnippetCategory == isSnippet).Where(x => x.OrderIndex > 0).OrderBy(x => x.OrderIndex).FirstOrDefault();                    
                    UpdateOrderIndex(rootCategory);
                }


                // Starting from the root with the lowest positive OrderIndex, the loop adds that
                // category's children and steps down to the next lower positive OrderIndex until
                // catsList contains the current category or no lower index remains.
                if (_catsList.Where(x => x.ParentId == 0 && x.OrderIndex > 0).Count() != 0)
                {
                    

                    var sc = _catsList.Where(x => x.ParentId == 0 && x.OrderIndex > 0).OrderBy(x => x.OrderIndex).FirstOrDefault();
                    while (catsList.Where(x => x.IdCategory == sc.IdCategory).Count() == 0)
                    {

                        // catsList stays a deferred query chain, so every Concat and Where here is
                        // evaluated again on each use.
                        catsList = catsList.Concat(_catsList.OrderBy(x => x.OrderIndex).Where(c => c.ParentId == sc.IdCategory));

                        catsList = catsList.OrderByDescending(x => x.OrderIndex);

                        
                        if (_catsList.Where(x => x.OrderIndex < sc.OrderIndex && x.OrderIndex > 0).Count() != 0)
                        {
                            // OrderBy followed by LastOrDefault picks the largest OrderIndex below
                            // the current one. From 5, with 2 and 4 below it, sc moves to 4.
                            sc = _catsList.Where(x => x.OrderIndex < sc.OrderIndex && x.OrderIndex > 0).OrderBy(x => x.OrderIndex).LastOrDefault();
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                #endregion


                stopwatch.Restart();
                //order by index
                var _categories = catsList.OrderBy(x => x.OrderIndex);

                var catids = _categories.Select(o => o.IdCategory).ToList();

                // .Result waits synchronously for the counts of every category id in the final
                // list.
                var wonderfulList = _tasksService.GetClosedCount(catids, userID, isAdmin, username, domain, groupsByUser).Result;

                Console.WriteLine(DateTime.Now.ToString() + " var wonderfulList = _tasksService.GetClosedCount(catids, userID, isAdmin, username, domain, groupsByUser).Result; takes" + stopwatch.Elapsed.TotalSeconds);
                stopwatch.Stop();

                foreach (var cat in _categories)
                {                    
                    //workflow category row can contain "Icon=glyphicon glyphicon-pencil"
                    //in this case, we need to extract the icon and set it to separate field
                    cat.Icon = getIcon(cat);

                    //если категория является дочерней, то парент ей находить не нужно.
                    if (cat.ParentId == 0)
                    {
                        //getting children for parent category using indexes
                        //выбираем дочерние категории для той категории, у которой parentid = 0 и IdCategory = cat.IdCategory
                        var curr_parent_categ = _categories.SingleOrDefault(c => c.ParentId == 0 && c.IdCategory == cat.IdCategory); 
                        if(curr_parent_categ != null)
                        {
                            // Children are taken from the final ordered list only, so a child
                            // missing from it is not attached.
                            var subcategories = _categories.Where(c => c.ParentId == cat.IdCategory);
                            if (subcategories != null && subcategories.Count() > 0)
                            {
                                foreach (var cc in subcategories)
                                    cc.Icon = getIcon(cc);

                                cat.subcategories = subcategories.ToList();
                            }
                        }
                    }

                    // Categories without a matching count row keep whatever count values they
                    // already had.
                    var _category_wonderfulList = wonderfulList.Where(o => o.CategoryId == cat.IdCategory).FirstOrDefault();
                    if (_category_wonderfulList != null)
                    {
                        cat.WfClosedCount = _category_wonderfulList.WfClosedCount;
                        cat.WfClosedOverdueCount = _category_wonderfulList.WfClosedOverdueCount;
                        cat.WfInWorkCount = _category_wonderfulList.WfInWorkCount;
                        cat.WfInWorkOverdueCount = _category_wonderfulList.WfInWorkOverdueCount;
                    }

                } //foreach (var cat in _categories)

                //set ParentId as value of parameter - "Category" or "ChildCategory"
                foreach (var category in _categories)
                {
                    //is it parent category?
                    if(category.ParentId == 0)
                    {
                        //create object for the parent fields
                        var par = new CategPar();

                        //set Id
                        var prop = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Common.Property();
                        prop.Name = "Id";
                        prop.Value = category.IdCategory.ToString();
                        par.Properties.Add(prop);
                        
                        category.Parameters.Add("Category", par);
                    }
                    else
                    {
                        //is it child category?
                        if (category.ParentId > 0)
                        {
                            //child category
                            //create object for the parent fields
                            var par = new CategPar();

                            //set Id
                            var prop = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Common.Property();
                            prop.Name = "Id";
                            prop.Value = category.IdCategory.ToString();
                            par.Properties.Add(prop);

                            category.Parameters.Add("ChildCategory", par);
                        }


                    }
                }



                // Show and catTree receive the same ordered sequence, so both see the icons,
                // subcategories, counts and parameters set above.
                return Json(new { tabsData = Show(_categories), catTree = _categories });
            }
            catch (Exception ex)
            {
                // Every failure above, including parsing, session and service errors, is reported
                // as HTTP 404 with the exception as the body.
                return NotFound(ex); //http 404
            }

        }
    }
}
