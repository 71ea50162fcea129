// Stand-in for the certificate authority's order server, which can't be had here. It answers the
// installer's requests (/!AIinitSession, /!AIGETCERTSTATE, /!AIMANAGEDCVDETAILS) from state kept
// in memory, loaded at start from a data file (sample-data.xml beside it).
// Usage: mono OrderServer.exe DATAFILE [http://localhost:PORT/]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace OrderServer
{
    public static class Program
    {
        private static XElement data;

        public static void Main(string[] args)
        {
            data = XElement.Load(args[0]);
            string prefix = args.Length > 1 ? args[1] : "http://localhost:8088/";
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Order server stand-in listening on " + prefix);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string body;
                using (var reader = new StreamReader(context.Request.InputStream))
                    body = reader.ReadToEnd();
                var request = new Dictionary<string, string>();
                foreach (string pair in body.Split('&'))
                {
                    int eq = pair.IndexOf('=');
                    if (eq > 0)
                        request[pair.Substring(0, eq)] = WebUtility.UrlDecode(pair.Substring(eq + 1)).Trim();
                }
                string reply;
                try
                {
                    reply = Answer(context.Request.Url.AbsolutePath, request);
                }
                catch (Exception ex)
                {
                    reply = Error("-1", ex.Message);
                }
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                context.Response.ContentType = "text/plain";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private static string Answer(string path, Dictionary<string, string> q)
        {
            bool voucher = q.ContainsKey("voucherCode");
            List<XElement> orders = Orders(q);
            switch (path)
            {
                case "/!AIinitSession":
                    if (orders == null)
                        return Error("-2", "Wrong username or password.");
                    return "errorCode=0&saspSessionID=" + Guid.NewGuid().ToString("N");
                case "/!AIGETCERTSTATE":
                    if (orders == null)
                        return Error("-2", voucher ? "Wrong voucher code or verification code." : "Wrong username or password.");
                    if (voucher)
                        return orders.Count == 1 ? "errorCode=-24" : "errorCode=0&csvOrderList=" + string.Join(";", orders.Select(o => (string)o.Attribute("number")));
                    XElement order = Order(q, orders);
                    if (order == null)
                        return Error("-4", "Order not found.") + "&errorItem=orderNumber";
                    return "errorCode=0&certStatus=" + (string)order.Attribute("certStatus");
                case "/!AIMANAGEDCVDETAILS":
                    order = orders == null ? null : Order(q, orders);
                    if (order == null)
                        return Error("-4", "Order not found.");
                    return ManageDcv(order, q);
                default:
                    return Error("-1", "Unknown request.");
            }
        }

        /// <summary>
        /// The orders that the credentials reach, or null when they are wrong. A voucher's code and
        /// verification code also sign in as a login name and password.
        /// </summary>
        private static List<XElement> Orders(Dictionary<string, string> q)
        {
            string login = Get(q, "voucherCode") ?? Get(q, "loginName"), password = Get(q, "verificationCode") ?? Get(q, "loginPassword");
            XElement account = q.ContainsKey("voucherCode") ? null : data.Elements("account")
                .FirstOrDefault(a => (string)a.Attribute("login") == login && (string)a.Attribute("password") == password);
            if (account != null)
                return account.Elements("order").ToList();
            XElement voucher = data.Elements("voucher")
                .FirstOrDefault(v => (string)v.Attribute("code") == login && (string)v.Attribute("verification") == password);
            if (voucher == null)
                return null;
            string[] numbers = ((string)voucher.Attribute("orders")).Split(';');
            return data.Descendants("order").Where(o => numbers.Contains((string)o.Attribute("number"))).ToList();
        }

        /// <summary>
        /// The order of orderNumber; while it is empty, the only order of a voucher.
        /// </summary>
        private static XElement Order(Dictionary<string, string> q, List<XElement> orders)
        {
            string number = Get(q, "orderNumber") ?? "";
            if (number == "" && q.ContainsKey("voucherCode") && orders.Count == 1)
                return orders[0];
            return orders.FirstOrDefault(o => (string)o.Attribute("number") == number);
        }

        private static string ManageDcv(XElement order, Dictionary<string, string> q)
        {
            List<XElement> domains = order.Elements("domain").ToList();
            XElement domain = domains.FirstOrDefault(d => (string)d.Attribute("name") == Get(q, "domainName"));
            switch (Get(q, "action"))
            {
                case "GET-DCV-LIST":
                    string csr = (string)order.Attribute("csr");
                    var reply = new StringBuilder("errorCode=0&MD5=" + Hex(MD5.Create(), csr) + "&SHA256=" + Hex(SHA256.Create(), csr));
                    for (int i = 0; i < domains.Count; i++)
                    {
                        string suffix = domains.Count == 1 ? "" : "_" + (i + 1);
                        XElement d = domains[i];
                        reply.Append("&domainName" + suffix + "=" + (string)d.Attribute("name"))
                             .Append("&valStatus" + suffix + "=" + ((string)d.Attribute("validated") == "1" ? "1" : "0"))
                             .Append("&emailStatus" + suffix + "=" + ((string)d.Attribute("emailStatus") ?? "0"))
                             .Append("&storedEmail" + suffix + "=" + (string)d.Attribute("stored"))
                             .Append("&whois" + suffix + "=" + (string)d.Attribute("whois"));
                        for (int level = 1; d.Attribute("level" + level) != null; level++)
                            reply.Append("&level" + level + suffix + "=" + (string)d.Attribute("level" + level));
                    }
                    return reply.ToString();
                case "SET-DCV-EMAIL":
                    string address = Get(q, "dcvEmailAddress");
                    if (domain == null)
                        return Error("-3", "Domain not found.", "The domain is not part of this order.");
                    if (new[] { "Manual", "HTTP CSR Hash", "HTTPS CSR Hash", "CNAME CSR Hash" }.Contains(address))
                    {
                        domain.SetAttributeValue("stored", address);
                        domain.SetAttributeValue("emailStatus", "0");
                        return "errorCode=0";
                    }
                    if (!Addresses(domain).Contains(address))
                        return Error("-3", "Invalid DCV email address.", "The address " + address + " can not be used for " + (string)domain.Attribute("name") + ".");
                    string code = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
                    domain.SetAttributeValue("stored", address);
                    domain.SetAttributeValue("emailStatus", "1");
                    domain.SetAttributeValue("code", code);
                    Console.WriteLine("verification code for " + (string)domain.Attribute("name") + " sent to " + address + ": " + code);
                    return "errorCode=0";
                case "UPLOAD-DCV-EMAILCODE":
                    domain = domains.FirstOrDefault(d => d.Attribute("code") != null && (string)d.Attribute("code") == Get(q, "dcvEmailCode"));
                    if (domain == null)
                        return Error("-3", "Invalid DCV code.", "The verification code is not valid.");
                    domain.SetAttributeValue("validated", "1");
                    domain.SetAttributeValue("code", null);
                    return "errorCode=0";
                case "RECHECK-DCV-FILE":
                    if (domain == null)
                        return Error("-3", "Domain not found.", "The domain is not part of this order.");
                    string host = ((string)domain.Attribute("name")).StartsWith("*.") ? ((string)domain.Attribute("name")).Substring(2) : (string)domain.Attribute("name");
                    string[] lines;
                    try
                    {
                        var request = WebRequest.Create("http://" + host + "/.well-known/pki-validation/" + Hex(MD5.Create(), (string)order.Attribute("csr")).ToUpper() + ".txt");
                        request.Timeout = 5000;
                        using (WebResponse response = request.GetResponse())
                        using (var reader = new StreamReader(response.GetResponseStream()))
                            lines = reader.ReadToEnd().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    catch (Exception ex)
                    {
                        return Error("-3", "Could not fetch the verification file. " + ex.Message);
                    }
                    if (lines.Length > 1 && lines[0].Trim() == Hex(SHA256.Create(), (string)order.Attribute("csr")) && lines[1].Trim() == "comodoca.com")
                        domain.SetAttributeValue("validated", "1");
                    return "errorCode=0";
                default:
                    return Error("-1", "Unknown action.");
            }
        }

        private static IEnumerable<string> Addresses(XElement domain)
        {
            return domain.Attributes().Where(a => a.Name == "whois" || a.Name.LocalName.StartsWith("level"))
                         .SelectMany(a => a.Value.Split(','));
        }

        private static string Hex(HashAlgorithm algorithm, string text)
        {
            return string.Concat(algorithm.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        private static string Get(Dictionary<string, string> q, string key)
        {
            return q.TryGetValue(key, out string value) ? value : null;
        }

        /// <summary>
        /// errorMessage goes form-encoded, '+' for a space; userMessage goes as plain text.
        /// </summary>
        private static string Error(string code, string message, string userMessage = null)
        {
            return "errorCode=" + code + "&errorMessage=" + Encode(message) + (userMessage == null ? "" : "&userMessage=" + userMessage);
        }

        private static string Encode(string text)
        {
            return Uri.EscapeDataString(text).Replace("%20", "+");
        }
    }
}
