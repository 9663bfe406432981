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
    using RALVIDOR.Flowster.Web.Controllers;
    using RALVIDOR.Flowster.Web.Extensions;
    using RALVIDOR.Flowster.Web.Services;
    using RALVIDOR.Flowster.Web.Infrastructure;
    using RALVIDOR.Flowster.Web.Infrastructure.Models;
    using Microsoft.AspNetCore.Http;
    using Microsoft.Extensions.Logging;
    using Microsoft.AspNetCore.Authorization;
    using Microsoft.Extensions.Options;
    using Microsoft.AspNetCore.Routing;
    using Microsoft.AspNetCore.Http.Extensions;
    using System.Web;
    using System.Security.Claims;
    using Web.Services;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
    using Microsoft.AspNetCore.Razor.TagHelpers;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    #line default
    #line hidden
}
#pragma warning restore 1591
