using System;
using VScanComm.GallatecObjects;
using VScanComm.Database;

namespace VScanComm
{
    /// <summary>
    /// Delegate for the GetTemplates event the property "all" of DatabaseObject
    /// </summary>
    /// <param name="sender">The sending DatabaseObject.</param>
    /// <param name="total">Number of templates in the sender.</param>
    /// <param name="current">The current template number.</param>
    /// <param name="template">The VScanTemplate database object.</param>
    public delegate void GetTemplatesHandler(DatabaseObject sender, int total, int current, VScanTemplate template);
}
