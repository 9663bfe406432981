#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System.Dynamic;
    using System.Linq.Expressions;
    using System.Net.Http.Headers;
    using System.Security.Claims;
    using System.Text.Encodings.Web;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.ModelBinding;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.Routing;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.Extensions.Localization;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.Web.Models;
    using RestApi = RALVIDOR.Flowster.RestApi.Infrastructure.Models;
    using Web.Services;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Identity;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using Newtonsoft.Json.Serialization;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
    #line default
}
#pragma warning restore 1591
