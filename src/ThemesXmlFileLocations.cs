using System.Collections.Generic;
using Microsoft.SharePoint.Administration;
using System;
namespace melmeno.ClassicTheme
{
    /// <summary>
    /// User defined object use to store the file paths to additional XML theme documents
    /// </summary>
    public class ThemesXmlFileLocations: SPPersistedObject
    {
        /// <summary>
        /// Holds paths relative to the setup folder of extra theme XML files; it can be null on an
        /// object that was just created.
        /// </summary>
        [Persisted]
        public List<String> FilePaths;

        /// <summary>
        /// A parameterless constructor is required so the persisted object can be rebuilt from the
        /// configuration store.
        /// </summary>
        public ThemesXmlFileLocations() { }

        public ThemesXmlFileLocations(String name, SPPersistedObject parent, Guid id)
            : base(name, parent, id) { }

    }
}
