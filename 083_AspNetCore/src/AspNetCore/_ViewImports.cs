#pragma warning disable 1591

namespace AspNetCore {
    #line hidden
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Identity;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.Web.Constants;
    using RALVIDOR.Flowster.Web.Controllers;
    using RALVIDOR.Flowster.Web.Extensions;
    using RALVIDOR.Flowster.Web.Services;
    using RALVIDOR.Flowster.Web.Services.Api;
    using RALVIDOR.Flowster.Web.Services.Api.RestApi;
    using DAL.DtoLibrary.Extended.Filters;
    using DAL.DtoLibrary.Extended.Tasks;
    using DAL.DtoLibrary.Extended.PayloadMessage;
    using RALVIDOR.Flowster.Web.AppCode;
    using RALVIDOR.Flowster.Web.Constants.Flowster;
    using RALVIDOR.Flowster.Web.EntityClasses;
    using RALVIDOR.Flowster.Web.i18n;
    using RALVIDOR.Flowster.Web.Infrastructure;
    using RALVIDOR.Flowster.Web.Infrastructure.Models;
    using RALVIDOR.Flowster.Web.Infrastructure.Models.Settings;
    using RALVIDOR.Flowster.Web.Models.Shared;
    using RALVIDOR.Flowster.Web.Models.TasksViewModels;
    using RALVIDOR.Flowster.Web.Models.Account;
    using RALVIDOR.Flowster.Web.Models.Tasks;
    using RALVIDOR.Flowster.Web.Services.MapperService;
    using RALVIDOR.Flowster.Web.Services.MapperService.Pushpin;
    using RALVIDOR.Flowster.Web.TagHelpers;
    using Microsoft.AspNetCore.Http;
    using Microsoft.Extensions.Logging;
    using Microsoft.AspNetCore.Authorization;
    using Microsoft.Extensions.Options;
    using Microsoft.AspNetCore.Routing;
    using Microsoft.AspNetCore.Http.Extensions;
    using System.Web;
    using System.Security.Claims;
    using TalveNix;
    using Web.Services;
    using RestApi.Infrastructure;
    using RestApi.Infrastructure.Models.Filters;
    using RestApi.Infrastructure.Models.Tasks;
    using RestApi.Infrastructure.Models.MapperService;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
    using Microsoft.AspNetCore.Razor.TagHelpers;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    using Date = TalveNix.Date;
    #line default
    #line hidden
}
#pragma warning restore 1591
