/*
 * Turns a Base64 credential string into a login and a password by splitting it at the first colon.
 */
using System;
using System.Text;

namespace Blackberry.WebApi.Marketup.Models
{
    public class Usuario
    {
        public string Login { get; set; }
        public string Senha { get; set; }
        public Usuario(string credenciaisBase64)
        {
            try
            {
                var credenciais = ConvertFromBase64(credenciaisBase64);
                // With a split limit of two, later colons stay in the password, so "user:a:b"
                // gives login "user" and password "a:b". With no colon, reading index 1 throws,
                // and any failure becomes the one generic exception.
                Login = credenciais.Split(new[] { ':' }, 2)[0];
                Senha = credenciais.Split(new[] { ':' }, 2)[1];
            }
            catch
            {
                throw new Exception("O formato da autenticação não é válida");
            }
        }

        private string ConvertFromBase64(string base64String)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64String));
        }
    }
}
