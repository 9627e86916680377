/*
 * Exposes a POST endpoint that decodes the Authorization header parameter into a login and
 * password and returns the stock data fetched with them.
 */
using Blackberry.Robots.Marketup.Interface;
using Blackberry.WebApi.Marketup.Models;
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http;

namespace Blackberry.WebApi.Marketup.Controllers
{
    public class StockController : ApiController
    {
        [Route("api/estoque")]
        [HttpPost]
        public HttpResponseMessage Estoque()
        {   
            try
            {
                // Only the header's presence is checked and its scheme is ignored; a malformed
                // parameter throws from Usuario and ends in the 500 branch.
                if (Request.Headers.Authorization != null)
                {
                    var usuario = new Usuario(Request.Headers.Authorization.Parameter);
                    var result = new MarketupInterface().GetStock(usuario.Login, usuario.Senha);

                    return Request.CreateResponse(HttpStatusCode.OK, result);
                }

                return Request.CreateResponse(HttpStatusCode.Unauthorized, "É necessário informar usuário e senha de acesso ao sistema da Marketup");
            }
            catch (Exception ex)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, ex.Message);
            }
        }
    }
}
