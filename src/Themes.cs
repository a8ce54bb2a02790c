using System.Collections.Generic;
using Microsoft.SharePoint.Administration;
using System;

namespace melmeno.ClassicTheme
{
    /// <summary>
    /// User defined object used to store which themes are blocked
    /// </summary>
    public class Themes : SPPersistedObject
    {
        /// <summary>
        /// Holds the TemplateIDs blocked for the parent web application; it can be null until a
        /// block is first saved.
        /// </summary>
        [Persisted]
        public List<String> TemplateIDs;

        /// <summary>
        /// A parameterless constructor is required so the persisted object can be rebuilt from the
        /// configuration store.
        /// </summary>
        public Themes() { }

        public Themes(String name, SPPersistedObject parent, Guid id)
            : base(name, parent, id) { }

    }
}
