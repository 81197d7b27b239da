using System;
using VScanComm.GallatecObjects;

namespace VScanComm
{
    /// <summary>
    /// Delegate for SetRecords event of the property "all" in class DatabaseObject
    /// </summary>
    /// <param name="sender">The sending DatabaseObject.</param>
    /// <param name="total">Number of records was upload.</param>
    /// <param name="current">The current record number.</param>
    public delegate void SetRecordsHandler(DatabaseObject sender, int total, int current);
}
