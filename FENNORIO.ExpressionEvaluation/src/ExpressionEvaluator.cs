using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace FENNORIO.ExpressionEvaluation
{
    /// <summary>
    /// Evaluates the conversion formula of an ECM parameter: a DataColumn expression of the raw
    /// value X, for example "X*0.25-40". One table per formula is kept, so the formula is parsed once.
    /// </summary>
    public static class ExpressionEvaluator
    {
        private static readonly Dictionary<string, DataTable> _tables = new Dictionary<string, DataTable>();

        /// <summary>
        /// The value of the formula for the given X.
        /// </summary>
        public static double Evaluate(string formula, double x)
        {
            DataTable table;
            lock (_tables)
            {
                if (!_tables.TryGetValue(formula, out table))
                {
                    table = new DataTable();
                    table.Locale = CultureInfo.InvariantCulture;
                    table.Columns.Add("X", typeof(double));
                    table.Columns.Add("Y", typeof(double), formula);
                    table.Rows.Add(table.NewRow());
                    _tables.Add(formula, table);
                }
            }
            lock (table)
            {
                table.Rows[0]["X"] = x;
                return Convert.ToDouble(table.Rows[0]["Y"], CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// The X for which a linear formula gives y, found from its values at 0 and 1.
        /// </summary>
        public static double Inverse(string formula, double y)
        {
            double offset = Evaluate(formula, 0);
            return (y - offset) / (Evaluate(formula, 1) - offset);
        }
    }
}
