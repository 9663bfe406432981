// The controllers are written against ASP.NET Web API 2 names (System.Web.Http); they are hosted on
// ASP.NET Core through Microsoft.AspNetCore.Mvc.WebApiCompatShim, whose ApiController lives in
// System.Web.Http while the routing and binding attributes live in Microsoft.AspNetCore.Mvc.
global using Microsoft.AspNetCore.Authorization;
global using Microsoft.AspNetCore.Mvc;
global using IHttpActionResult = Microsoft.AspNetCore.Mvc.IActionResult;
