/*
 * Tests drive the Web API end to end through an in-memory HttpServer configured by
 * WebApiConfig.Register. Each test sends a POST with optional Basic credentials and checks the
 * status code and the JSON body. The static constructor sets MARKETUP_DATA before any test runs,
 * so account lookups read marketup.json from the test output directory. The expected products and
 * sale dates depend on that file's contents.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Blackberry.WebApi.Marketup.Tests
{
    public class ApiTests
    {
        static ApiTests()
        {
            // This must be set before any request, because the account reader takes the file path
            // from this variable on every call.
            Environment.SetEnvironmentVariable("MARKETUP_DATA", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "marketup.json"));
        }

        private static string Base64(string texto)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(texto));
        }

        // Joins the site as Global.asax does, on an in-memory server.
        private static HttpResponseMessage Post(string url, string credenciais)
        {
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            var request = new HttpRequestMessage(HttpMethod.Post, "http://localhost/" + url);
            if (credenciais != null)
                request.Headers.Authorization = new AuthenticationHeaderValue("Basic", credenciais);
            // Result blocks until the in-memory pipeline answers, and no network socket is
            // involved.
            return new HttpClient(new HttpServer(config)).SendAsync(request).Result;
        }

        private static string Corpo(HttpResponseMessage resposta)
        {
            return resposta.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void EstoqueDevolveOsProdutosDaConta()
        {
            var resposta = Post("api/estoque", Base64("loja:senha:1"));

            Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
            Assert.Equal(new[] { "Caneta azul", "Caderno", "Borracha" }, JArray.Parse(Corpo(resposta)).Select(p => (string)p["produto"]));
        }

        [Fact]
        public void SalesReportDevolveSoAsVendasDoPeriodo()
        {
            // The expected 2026-10-31 entry shows the end date is inclusive: sales are compared by
            // .Date on both bounds, so a sale on the last day is kept.
            var resposta = Post("api/salesreport?startDate=2026-10-01&endDate=2026-10-31", Base64("loja:senha:1"));

            Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
            Assert.Equal(new[] { "2026-10-05", "2026-10-31" }, JArray.Parse(Corpo(resposta)).Select(v => (string)v["data"]));
        }

        [Theory]
        [InlineData("api/estoque")]
        [InlineData("api/salesreport?startDate=2026-10-01&endDate=2026-10-31")]
        public void SemCredenciaisDevolve401(string url)
        {
            Assert.Equal(HttpStatusCode.Unauthorized, Post(url, null).StatusCode);
        }

        [Fact]
        public void DataInvalidaDevolve415()
        {
            // The value "ontem" cannot be parsed as a date, and the API is expected to answer 415
            // rather than 400.
            var resposta = Post("api/salesreport?startDate=ontem&endDate=2026-10-31", Base64("loja:senha:1"));

            Assert.Equal(HttpStatusCode.UnsupportedMediaType, resposta.StatusCode);
        }

        [Theory]
        [InlineData("não é base64")]
        [InlineData("bG9qYQ==")] // "loja", sem dois pontos
        public void CredenciaisMalFormadasDevolvem500(string credenciais)
        {
            // The credentials go into the header as given, without the Base64 helper, so the
            // server receives a malformed value.
            var resposta = Post("api/estoque", credenciais);

            Assert.Equal(HttpStatusCode.InternalServerError, resposta.StatusCode);
            Assert.Contains("O formato da autenticação não é válida", Corpo(resposta));
        }
    }
}
