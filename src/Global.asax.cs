/*
 * Applies the Web API configuration once, when the ASP.NET application starts.
 */
using System.Web;
using System.Web.Http;

namespace Blackberry.WebApi.Marketup
{
    public class WebApiApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            GlobalConfiguration.Configure(WebApiConfig.Register);
        }
    }
}
