using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using RALVIDOR.Flowster.Web;
using RALVIDOR.Flowster.Web.Infrastructure;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services;
