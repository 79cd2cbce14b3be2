// STAND-IN for the license server, which can't be had here. It listens on the address of the
// tool's LicenseServerUrl setting, prints each request it gets, and refuses every one: it never
// activates, cancels, binds or lists a license.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace LicenseServer
{
    static class Program
    {
        static void Main()
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:8731/");
            listener.Start();
            Console.WriteLine("License server stand-in listening on " + string.Join(" ", listener.Prefixes));

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string operation = context.Request.Url.AbsolutePath.Trim('/');
                string fields;
                using (StreamReader reader = new StreamReader(context.Request.InputStream))
                    fields = WebUtility.UrlDecode(reader.ReadToEnd());
                Console.WriteLine(operation + " " + fields);

                byte[] reason = Encoding.UTF8.GetBytes("The license server stand-in refuses every request: " + operation + " refused.");
                context.Response.StatusCode = 403;
                context.Response.OutputStream.Write(reason, 0, reason.Length);
                context.Response.Close();
            }
        }
    }
}
