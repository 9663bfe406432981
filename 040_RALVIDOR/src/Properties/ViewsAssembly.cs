// The portal's compiled views are built beside it as RALVIDOR.Flowster.Web.Views.dll (083); MVC loads
// them as an application part of the portal, as it does the views assembly the Razor SDK builds.
[assembly: Microsoft.AspNetCore.Mvc.ApplicationParts.RelatedAssembly("RALVIDOR.Flowster.Web.Views")]
