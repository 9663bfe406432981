using System.ComponentModel.DataAnnotations;
using System.Security.Claims;
using RALVIDOR.Flowster.Web.Infrastructure.Models;
using RALVIDOR.Flowster.Web.Infrastructure.Models.External;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.WebApps.Classes;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
namespace RALVIDOR.WebApps.Controllers
{
    /// <summary>
    /// Holds the username and password of one login attempt as plain strings; both stay null until
    /// set.
    /// </summary>
    public class LoggedInUser
    {
        public string username { get; set; }
        public string password { get; set; }
        
    }
}
