// Stand-in for the Marketup robot library: it signs in to no Marketup system, but serves the
// accounts of the JSON file named by the environment variable MARKETUP_DATA.
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Blackberry.Robots.Marketup.Interface
{
    public class MarketupInterface
    {
        public JToken GetStock(string login, string senha)
        {
            return Conta(login, senha)["estoque"];
        }

        public JToken SalesReport(string login, string senha, DateTime inicio, DateTime fim)
        {
            return new JArray(Conta(login, senha)["vendas"]
                .Where(v => ((DateTime)v["data"]).Date >= inicio.Date && ((DateTime)v["data"]).Date <= fim.Date));
        }

        private JToken Conta(string login, string senha)
        {
            var contas = JArray.Parse(File.ReadAllText(Environment.GetEnvironmentVariable("MARKETUP_DATA")));
            var conta = contas.FirstOrDefault(c => (string)c["login"] == login && (string)c["senha"] == senha);
            if (conta == null)
                throw new Exception("Usuário ou senha inválidos");

            return conta;
        }
    }
}
