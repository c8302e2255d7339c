// Stands in for the online form service that Formulario.Send posts a student's record to: listens on
// 127.0.0.1 at the port given as its argument, prints each form POST's decoded fields one a line, and
// answers 200. `dotnet run --project stubs/Formularios -- 5080`
using System;
using System.IO;
using System.Net;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length != 1 || !int.TryParse(args[0], out int port))
        {
            Console.Error.WriteLine("usage: Formularios PORT");
            return 1;
        }
        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        Console.WriteLine($"listening on http://127.0.0.1:{port}/");
        while (true)
        {
            var context = listener.GetContext();
            string body = new StreamReader(context.Request.InputStream).ReadToEnd();
            Console.WriteLine($"{context.Request.HttpMethod} {context.Request.Url.AbsolutePath}");
            foreach (string field in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] pair = field.Split('=', 2);
                Console.WriteLine(WebUtility.UrlDecode(pair[0]) + ": " + WebUtility.UrlDecode(pair.Length > 1 ? pair[1] : ""));
            }
            context.Response.StatusCode = 200;
            context.Response.Close();
        }
    }
}
