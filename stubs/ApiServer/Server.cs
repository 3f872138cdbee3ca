// Stand-in for the game's API servers (the XML API and the market data), which are not rebuilt
// here. It serves only what its data folder holds:
//   keys.xml                             accepted keyID/vCode pairs and what each may read
//   eve/<Endpoint>.xml                   eve/<Endpoint>.xml.aspx (no key)
//   char/<characterID>/<Endpoint>.xml    char/<Endpoint>.xml.aspx?keyID=&vCode=&characterID=
//   corp/<corporationID>/<Endpoint>.xml  corp/<Endpoint>.xml.aspx?keyID=&vCode=
//   .../<Endpoint>.<accountKey>.xml      the same with &accountKey= (wallet journals)
//   market/orders.xml, market/history.xml  market/orders.xml?typeID=&regionID= (regionID 0: all)
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace ApiServer
{
    public class Server
    {
        private static bool s_log; // request lines on the console, when run as a program
        private HttpListener m_listener;
        private string m_dataDir;

        public void Start(int port, string dataDir)
        {
            m_dataDir = Path.GetFullPath(dataDir);
            m_listener = new HttpListener();
            m_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            m_listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        private void Listen()
        {
            HttpListener listener = m_listener;
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            int status = 200;
            string body;
            try
            {
                body = Handle(context.Request, ref status);
            }
            catch (Exception ex)
            {
                status = 500;
                body = ex.Message;
            }
            if (s_log)
                Console.WriteLine("{0} {1}", status, context.Request.Url.PathAndQuery);
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private string Handle(HttpListenerRequest request, ref int status)
        {
            string path = request.Url.AbsolutePath.Trim('/');
            var q = request.QueryString;
            string[] parts = path.Split('/');

            if (parts.Length == 2 && parts[0] == "market" && (parts[1] == "orders.xml" || parts[1] == "history.xml"))
            {
                XDocument doc = XDocument.Load(Path.Combine(m_dataDir, "market", parts[1]));
                string regionID = q["regionID"] ?? "0";
                doc.Descendants("row")
                    .Where(r => (string)r.Attribute("typeID") != q["typeID"] || (regionID != "0" && (string)r.Attribute("regionID") != regionID))
                    .Remove();
                return doc.ToString();
            }

            if (parts.Length != 2 || !parts[1].EndsWith(".xml.aspx") || parts[1].Contains(".."))
                return NotFound(ref status);
            string endpoint = parts[1].Substring(0, parts[1].Length - ".xml.aspx".Length);
            string folder;
            if (parts[0] == "eve")
                folder = "eve";
            else if (parts[0] == "char" || parts[0] == "corp")
            {
                XElement key = XDocument.Load(Path.Combine(m_dataDir, "keys.xml")).Root.Elements("key")
                    .FirstOrDefault(k => (string)k.Attribute("keyID") == q["keyID"] && (string)k.Attribute("vCode") == q["vCode"]);
                string entity = parts[0] == "char" ? q["characterID"] : (string)key?.Attribute("corporationID");
                if (key == null || entity == null || (parts[0] == "char" && (string)key.Attribute("characterID") != entity))
                {
                    status = 403;
                    return "<?xml version='1.0' encoding='UTF-8'?>\n<eveapi version=\"2\"><currentTime>"
                        + DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss")
                        + "</currentTime><error code=\"203\">Authentication failure.</error></eveapi>";
                }
                folder = Path.Combine(parts[0], entity);
            }
            else
                return NotFound(ref status);

            string account = q["accountKey"];
            if (account != null && !account.All(char.IsDigit))
                return NotFound(ref status);
            string file = Path.Combine(m_dataDir, folder, endpoint + (account != null ? "." + account : "") + ".xml");
            if (!File.Exists(file))
                return NotFound(ref status);
            return File.ReadAllText(file);
        }

        private static string NotFound(ref int status)
        {
            status = 404;
            return "Not found";
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5123;
            string dataDir = args.Length > 1 ? args[1] : "data";
            s_log = true;
            Server server = new Server();
            server.Start(port, dataDir);
            Console.WriteLine("Stand-in API server on http://127.0.0.1:{0}/ serving {1}", port, Path.GetFullPath(dataDir));
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
