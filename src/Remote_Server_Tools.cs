using Renci.SshNet;

namespace Common_Tools
{
    /// <summary>
    /// The SSH connection to the remote Linux server of the /remote start.
    /// </summary>
    public static class Remote_Server_Tools
    {
        public static SshClient ssh;

        /// <summary>
        /// A folder of the connected user's own under /tmp, ending in '/'.
        /// </summary>
        public static string linux_user_temp_dir;

        public static void Connect(string host, int port, string user, string password)
        {
            var client = new SshClient(host, port, user, password);
            client.Connect();
            ssh = client;
            linux_user_temp_dir = "/tmp/" + user + "/";
        }

        /// <summary>
        /// The text quoted for the remote shell.
        /// </summary>
        public static string Quote(string text)
        {
            return "'" + text.Replace("'", "'\\''") + "'";
        }
    }
}
