using System;
using VScanComm.GallatecObjects;
using VScanComm.Database;

namespace VScanComm
{
    /// <summary>
    /// Delegate for GetRecords event the property "all" of DatabaseObject
    /// </summary>
    /// <param name="sender">The sending DatabaseObject.</param>
    /// <param name="total">Number of records in the sender.</param>
    /// <param name="current">The current record number.</param>
    /// <param name="table">The VScanTable object.</param>
    public delegate void GetRecordsHandler(DatabaseObject sender, int total, int current, VScanTable table);
}
