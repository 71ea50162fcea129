using System;
using Autoinstaller_2008;
using Renci.SshNet;

namespace Common_Tools
{
    public static class CSR
    {
        /// <summary>
        /// Writes path/.well-known/pki-validation/MD5.txt on the remote server for each path, with
        /// the same two lines as the local create step. False, and logged, on the first error.
        /// </summary>
        public static bool create_remote_dcv_files(string[] paths, string md5, string sha256)
        {
            try
            {
                foreach (string path in paths)
                {
                    string folder = path + "/.well-known/pki-validation";
                    SshCommand command = Remote_Server_Tools.ssh.RunCommand("mkdir -p " + Remote_Server_Tools.Quote(folder) +
                        " && printf '%s\\r\\ncomodoca.com' " + Remote_Server_Tools.Quote(sha256) + " > " + Remote_Server_Tools.Quote(folder + "/" + md5 + ".txt"));
                    if (command.ExitStatus != 0)
                        throw new Exception(command.Error);
                }
                return true;
            }
            catch (Exception ex)
            {
                Program.AddToLog("Creating the remote verification file failed. " + ex.Message);
                return false;
            }
        }
    }
}
