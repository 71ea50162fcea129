using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace Autoinstaller_2008
{
    /// <summary>
    /// The signed-in session and the requests to the order server.
    /// </summary>
    public static class Form1
    {
        public static string sLogin = "", sPass = "", sOrder = "", saspSessionID = "";

        /// <summary>
        /// Orders of the last voucher that covers several.
        /// </summary>
        public static string[] csvOrderListCache;

        /// <summary>
        /// Posts the session's credentials and the data (which starts with '&') to the url and
        /// returns the reply's key=value pairs as they came. A failed request gives errorCode "-1"
        /// with the exception's message.
        /// </summary>
        public static Hashtable SendPostRequest(Form owner, string data, string url)
        {
            var result = new Hashtable();
            string body = (Program.voucher
                              ? "voucherCode=" + Uri.EscapeDataString(sLogin) + "&verificationCode=" + Uri.EscapeDataString(sPass)
                              : "loginName=" + Uri.EscapeDataString(sLogin) + "&loginPassword=" + Uri.EscapeDataString(sPass))
                          + "&orderNumber=" + Uri.EscapeDataString(sOrder) + "&saspSessionID=" + Uri.EscapeDataString(saspSessionID)
                          + data;
            owner.Cursor = Cursors.WaitCursor;
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                request.ContentLength = bytes.Length;
                using (Stream stream = request.GetRequestStream())
                    stream.Write(bytes, 0, bytes.Length);
                string reply;
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                    reply = reader.ReadToEnd();
                foreach (string pair in reply.Split('&'))
                {
                    int eq = pair.IndexOf('=');
                    if (eq > 0)
                        result[pair.Substring(0, eq)] = pair.Substring(eq + 1);
                }
            }
            catch (Exception ex)
            {
                Program.WriteToLog("Request to " + url + " failed. " + ex.Message);
                result["errorCode"] = "-1";
                result["errorMessage"] = ex.Message;
            }
            finally
            {
                owner.Cursor = Cursors.Default;
            }
            return result;
        }
    }
}
