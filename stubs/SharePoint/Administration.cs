// Stand-in for SharePoint (Microsoft.SharePoint.Administration): persisted objects kept in memory
// for the life of the server, one web application for each host address.
using System;
using System.Collections.Generic;

namespace Microsoft.SharePoint.Administration
{
    [AttributeUsage(AttributeTargets.Field)]
    public class PersistedAttribute : Attribute { }

    public class SPPersistedObject
    {
        readonly Dictionary<string, SPPersistedObject> children = new Dictionary<string, SPPersistedObject>();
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
            lock (parent.children)
                parent.children[name] = this;
        }

        /// <summary>The child stored under this name, or null.</summary>
        public T GetChild<T>(string name) where T : SPPersistedObject
        {
            SPPersistedObject child;
            lock (children)
                children.TryGetValue(name, out child);
            return child as T;
        }
    }

    public class SPWebApplication : SPPersistedObject
    {
        static readonly Dictionary<string, SPWebApplication> webApplications = new Dictionary<string, SPWebApplication>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Each web's alternate CSS URL and applied theme, by server-relative URL.</summary>
        internal readonly Dictionary<string, string> AlternateCss = new Dictionary<string, string>(), Theme = new Dictionary<string, string>();

        SPWebApplication(string name) : base(name, null, Guid.NewGuid()) { }

        /// <summary>The web application of the URL's host address, made on first use.</summary>
        public static SPWebApplication Lookup(Uri requestUri)
        {
            string address = requestUri.GetLeftPart(UriPartial.Authority);
            lock (webApplications)
            {
                SPWebApplication webApplication;
                if (!webApplications.TryGetValue(address, out webApplication))
                    webApplications[address] = webApplication = new SPWebApplication(address);
                return webApplication;
            }
        }

        internal string Read(Dictionary<string, string> values, string webUrl)
        {
            string value;
            lock (values)
                values.TryGetValue(webUrl, out value);
            return value;
        }

        internal void Write(Dictionary<string, string> values, string webUrl, string value)
        {
            lock (values)
                values[webUrl] = value;
        }
    }

    public class SPFarm
    {
        public static readonly SPFarm Local = new SPFarm();
    }
}
