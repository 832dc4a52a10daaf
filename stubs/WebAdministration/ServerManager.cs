// STAND-IN for Microsoft.Web.Administration (the IIS 7+ management API), which no package registry serves and which needs a
// local IIS. Only the members GeneralLib's IISUtil calls. A ServerManager here sees an IIS with no sites and no application
// pools; what is added lives in that ServerManager only, and CommitChanges writes nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Web.Administration
{
    public enum ProcessModelIdentityType { LocalSystem, LocalService, NetworkService, SpecificUser, ApplicationPoolIdentity }

    public enum ManagedPipelineMode { Integrated, Classic }

    public sealed class ServerManager : IDisposable
    {
        public SiteCollection Sites { get; } = new SiteCollection();
        public ApplicationPoolCollection ApplicationPools { get; } = new ApplicationPoolCollection();
        public void CommitChanges() { }
        public void Dispose() { }
    }

    public sealed class SiteCollection : List<Site>
    {
        public Site this[string name] => this.FirstOrDefault(s => s.Name == name);

        /// <summary>
        /// The binding arguments are ignored here; the real Add gives the new site a binding made
        /// from them.
        /// </summary>
        public Site Add(string name, string bindingProtocol, string bindingInformation, string physicalPath)
        {
            var site = new Site { Name = name, Id = Count + 1 };
            site.Applications.Add("/", physicalPath);
            Add(site);
            return site;
        }
    }

    public sealed class Site
    {
        public string Name { get; set; }
        public long Id { get; set; }
        public bool ServerAutoStart { get; set; }
        public ApplicationDefaults ApplicationDefaults { get; } = new ApplicationDefaults();
        public ApplicationCollection Applications { get; } = new ApplicationCollection();
        /// <summary>
        /// Any attribute but "id" gives Name here; the real method reads the named attribute.
        /// </summary>
        public object GetAttributeValue(string attributeName) => attributeName == "id" ? Id : Name;
    }

    public sealed class ApplicationDefaults
    {
        public string ApplicationPoolName { get; set; }
    }

    public sealed class ApplicationCollection : List<Application>
    {
        public Application Add(string path, string physicalPath)
        {
            var application = new Application { Path = path, PhysicalPath = physicalPath };
            Add(application);
            return application;
        }
    }

    public sealed class Application
    {
        public string Path { get; set; }
        public string PhysicalPath { get; set; }
        public string ApplicationPoolName { get; set; }
    }

    public sealed class ApplicationPoolCollection : List<ApplicationPool>
    {
        public ApplicationPool Add(string name)
        {
            var pool = new ApplicationPool { Name = name };
            Add(pool);
            return pool;
        }
    }

    public sealed class ApplicationPool
    {
        public string Name { get; set; }
        public string ManagedRuntimeVersion { get; set; }
        public ManagedPipelineMode ManagedPipelineMode { get; set; }
        public bool AutoStart { get; set; }
        public bool Enable32BitAppOnWin64 { get; set; }
        public ProcessModel ProcessModel { get; } = new ProcessModel();
    }

    public sealed class ProcessModel
    {
        public ProcessModelIdentityType IdentityType { get; set; }
    }
}
