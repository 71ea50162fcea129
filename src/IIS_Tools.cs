using System;
using System.IO;

namespace Common_Tools
{
    public static class IIS_Tools
    {
        /// <summary>
        /// True where IIS's configuration file is on this machine.
        /// </summary>
        public static bool iis_mgr_installed
        {
            get { return File.Exists(Environment.ExpandEnvironmentVariables(@"%windir%\system32\inetsrv\config\applicationHost.config")); }
        }
    }
}
