// Zástupce licenčního serveru: malý HTTP server na tomto počítači, který každý dotaz na licenci
// odmítne (HTTP 403) a na adrese /verze vrátí číslo nejnovější verze ze souboru verze.txt vedle
// sebe. Použití: LicenceServer.exe [port], výchozí port 8750 (nastavení UI LicenceServer a
// UpdatesAddress).
using System;
using System.IO;
using System.Net;
using System.Text;

namespace LicenceServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string port = args.Length > 0 ? args[0] : "8750";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            Console.WriteLine("Licenční server (zástupce) na portu " + port);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string path = context.Request.Url.AbsolutePath;
                string body;
                if (path.StartsWith("/licence"))
                {
                    context.Response.StatusCode = 403;
                    body = "Licence odmítnuta";
                }
                else if (path == "/verze")
                {
                    body = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "verze.txt")).Trim();
                }
                else
                {
                    context.Response.StatusCode = 404;
                    body = "Nenalezeno";
                }
                Console.WriteLine(context.Request.HttpMethod + " " + path + " -> " + context.Response.StatusCode);
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.ContentType = "text/plain; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }
    }
}
