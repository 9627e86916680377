/*
 * Exposes a POST endpoint that checks two date strings, decodes the Authorization header parameter
 * into a login and password, and returns the sales report for that date range fetched with them. A
 * missing header gives 401, unparseable dates give 415, and any exception becomes a 500 carrying
 * its message.
 */
using Blackberry.Robots.Marketup.Interface;
using Blackberry.WebApi.Marketup.Models;
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http;

namespace Blackberry.WebApi.Marketup.Controllers
{
    public class ReportController : ApiController
    {
        [Route("api/salesreport")]
        [HttpPost]
        public HttpResponseMessage SalesReport(string startDate, string endDate)
        {
            try
            {
                if(Request.Headers.Authorization != null)
                {
                    // Dates are checked before the credentials are decoded, so a bad date is
                    // reported even when the header parameter is malformed.
                    if (!IsValidDateTime(startDate, endDate))
                        return Request.CreateResponse(HttpStatusCode.UnsupportedMediaType, "Os parametros informados nao correspondem a uma data válida");

                    var usuario = new Usuario(Request.Headers.Authorization.Parameter);
                    var result = new MarketupInterface().SalesReport(usuario.Login, usuario.Senha, Convert.ToDateTime(startDate), Convert.ToDateTime(endDate));

                    return Request.CreateResponse(HttpStatusCode.OK, result);
                }

                return Request.CreateResponse(HttpStatusCode.Unauthorized, "É necessário informar usuário e senha de acesso ao sistema da Marketup");
            }
            catch(Exception ex)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, ex.Message);
            }                       
        }

        /// <summary>
        /// Parses both strings with Convert.ToDateTime and returns false as soon as either throws.
        /// </summary>
        private bool IsValidDateTime(string date1, string date2)
        {
            try
            {
               Convert.ToDateTime(date1);
               Convert.ToDateTime(date2);
               return true;
            }
            catch
            {
                return false;
            }
        }
   }
}
