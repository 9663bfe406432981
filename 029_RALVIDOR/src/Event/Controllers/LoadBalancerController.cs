/*
 * Exposes an anonymous GET probe at LoadBalancer/Test that always answers 200 with true, callable
 * from any origin through the AnyGET CORS policy.
 */
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
namespace Event.Controllers
{
    [Route("[controller]")]
    [EnableCors("AnyGET")]
    public class LoadBalancerController : Controller
    {
        /// Load Balancer Test
        [Route("Test")]
        [HttpGet]
        [AllowAnonymous]
        public IActionResult Test()
        {
            
            return Ok(true);
        }
        
    }
}
