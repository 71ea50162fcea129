// Stand-in for IIS's configuration library Microsoft.Web.Administration, which no registry serves
// here. It reads the sites from %windir%\system32\inetsrv\config\applicationHost.config and holds
// only the members that the installer calls.
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    public class ServerManager : IDisposable
    {
        public ElementCollection<Site> Sites { get; private set; }

        public ServerManager()
        {
            var config = XDocument.Load(Environment.ExpandEnvironmentVariables(@"%windir%\system32\inetsrv\config\applicationHost.config"));
            Sites = new ElementCollection<Site>(config.Descendants("site"), "name", e => new Site(e));
        }

        /// <summary>
        /// Nothing to release: the file is read whole when the manager is made.
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Elements of one kind, looked up by their key attribute; an unknown key gives null.
    /// </summary>
    public class ElementCollection<T> where T : class
    {
        private readonly Dictionary<string, T> items = new Dictionary<string, T>(StringComparer.OrdinalIgnoreCase);

        internal ElementCollection(IEnumerable<XElement> elements, string key, Func<XElement, T> create)
        {
            foreach (XElement element in elements)
                items[(string)element.Attribute(key) ?? ""] = create(element);
        }

        public T this[string key]
        {
            get { return items.TryGetValue(key, out T item) ? item : null; }
        }
    }

    public class Site
    {
        public ElementCollection<Application> Applications { get; private set; }

        internal Site(XElement site)
        {
            Applications = new ElementCollection<Application>(site.Elements("application"), "path", e => new Application(e));
        }
    }

    public class Application
    {
        public ElementCollection<VirtualDirectory> VirtualDirectories { get; private set; }

        internal Application(XElement application)
        {
            VirtualDirectories = new ElementCollection<VirtualDirectory>(application.Elements("virtualDirectory"), "path",
                e => new VirtualDirectory { PhysicalPath = (string)e.Attribute("physicalPath") });
        }
    }

    public class VirtualDirectory
    {
        public string PhysicalPath { get; set; }
    }
}
