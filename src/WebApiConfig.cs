/*
 * Turns on attribute routing, which the controllers' Route attributes need, and adds a
 * conventional api/{controller}/{id} route whose id is optional.
 */
using System.Web;
using System.Web.Http;

namespace Blackberry.WebApi.Marketup
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // Rotas da API da Web
            config.MapHttpAttributeRoutes();

            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );
        }
    }
}
