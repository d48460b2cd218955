// Stand-in for the SMS gateway, a device that is not here: it answers the add-in's HTTP call
// GET /app/api/beroFix.php?cmd=smssend&data=num=<digits>:port=<port>:msg=<text>
// on http://localhost:80/ with Basic authentication, prints each SMS and keeps it for a test.
// Run: mono SmsGateway.exe <login> <password> (as root, for port 80).
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;

namespace SmsGateway
{
    public class Gateway
    {
        // Each SMS received: number, port, message
        public readonly List<string[]> received = new List<string[]>();
        readonly HttpListener listener = new HttpListener();
        readonly string login, password;

        public Gateway(string login, string password)
        {
            this.login = login;
            this.password = password;
            listener.Prefixes.Add("http://localhost:80/");
            listener.AuthenticationSchemes = AuthenticationSchemes.Basic;
        }

        public void start()
        {
            listener.Start();
            new Thread(serve) { IsBackground = true }.Start();
        }

        public void stop()
        {
            listener.Close();
        }

        void serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                int status = answer(context, out string text);
                context.Response.StatusCode = status;
                if (status == 401) context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"SMS gateway\"");
                byte[] body = Encoding.UTF8.GetBytes(text);
                context.Response.ContentType = "text/plain; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        int answer(HttpListenerContext context, out string text)
        {
            var user = (HttpListenerBasicIdentity)context.User.Identity;
            if (user.Name != login || user.Password != password) { text = "wrong login or password"; return 401; }
            if (context.Request.Url.AbsolutePath != "/app/api/beroFix.php") { text = "no such page"; return 404; }
            if (context.Request.QueryString["cmd"] != "smssend") { text = "unknown cmd"; return 400; }

            // data is num=...:port=...:msg=..., and the message may itself hold ':'
            var data = new Dictionary<string, string>();
            foreach (string part in (context.Request.QueryString["data"] ?? "").Split(new[] { ':' }, 3))
            {
                int eq = part.IndexOf('=');
                if (eq > 0) data[part.Substring(0, eq)] = part.Substring(eq + 1);
            }
            if (!data.ContainsKey("num") || !data.ContainsKey("port") || !data.ContainsKey("msg"))
            { text = "data needs num, port and msg"; return 400; }

            lock (received) received.Add(new[] { data["num"], data["port"], data["msg"] });
            Console.WriteLine("SMS to " + data["num"] + " on port " + data["port"] + ": " + data["msg"]);
            text = "SMS to " + data["num"] + " on port " + data["port"] + " sent (" + data["msg"].Length + " characters)";
            return 200;
        }

        static void Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: SmsGateway.exe <login> <password>");
                Environment.Exit(2);
            }
            new Gateway(args[0], args[1]).start();
            Console.WriteLine("SMS gateway listening on http://localhost:80/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
