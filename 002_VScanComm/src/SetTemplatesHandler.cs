using System;
using VScanComm.GallatecObjects;

namespace VScanComm
{
    /// <summary>
    /// Delegate for SetTemplates event in the property "all" of DatabaseObject
    /// </summary>
    /// <param name="sender">The sending DatabaseObject.</param>
    /// <param name="total">Number of templates was upload.</param>
    /// <param name="current">The current template number.</param>
    public delegate void SetTemplatesHandler(DatabaseObject sender, int total, int current);
}
