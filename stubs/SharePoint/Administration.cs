// Stand-in for SharePoint (Microsoft.SharePoint.Administration): persisted objects kept in memory
// for the life of the server, one web application for each host address.
using System;
using System.Collections.Concurrent;

namespace Microsoft.SharePoint.Administration
{
    [AttributeUsage(AttributeTargets.Field)]
    public class PersistedAttribute : Attribute { }

    public class SPPersistedObject
    {
        readonly ConcurrentDictionary<string, SPPersistedObject> children = new ConcurrentDictionary<string, SPPersistedObject>();
        readonly string name;
        readonly SPPersistedObject parent;

        protected SPPersistedObject() { }

        protected SPPersistedObject(string name, SPPersistedObject parent, Guid id)
        {
            this.name = name;
            this.parent = parent;
        }

        /// <summary>Stores this object under its parent by name.</summary>
        public virtual void Update()
        {
            parent.children[name] = this;
        }

        /// <summary>The child stored under this name, or null.</summary>
        public T GetChild<T>(string name) where T : SPPersistedObject
        {
            SPPersistedObject child;
            children.TryGetValue(name, out child);
            return child as T;
        }
    }

    public class SPWebApplication : SPPersistedObject
    {
        static readonly ConcurrentDictionary<string, SPWebApplication> webApplications = new ConcurrentDictionary<string, SPWebApplication>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Each web's alternate CSS URL and applied theme, by server-relative URL.</summary>
        internal readonly ConcurrentDictionary<string, string> AlternateCss = new ConcurrentDictionary<string, string>(), Theme = new ConcurrentDictionary<string, string>();

        SPWebApplication(string name) : base(name, null, Guid.NewGuid()) { }

        /// <summary>The web application of the URL's host address, made on first use.</summary>
        public static SPWebApplication Lookup(Uri requestUri)
        {
            return webApplications.GetOrAdd(requestUri.GetLeftPart(UriPartial.Authority), address => new SPWebApplication(address));
        }
    }
}
