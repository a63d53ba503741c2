using System;
using System.Data.SqlServerCe;

namespace FENNORIO.Testing
{
    public static class DataReaderExtensions
    {
        /// <summary>
        /// True when the reader's rows hold a column of that name, so that optional columns of a
        /// database (PageNumber, PDFPages) are read only where they exist.
        /// </summary>
        public static bool HasColumn(this SqlCeDataReader reader, string column)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (string.Equals(reader.GetName(i), column, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
    }
}
