/*
 * Builds uniquely named SqlParameter objects for one query and keeps each in creation order. The
 * read-only Parameters view reflects later additions because it wraps the same list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SqlClient;

namespace DaldaVex.QueryTools
{
    public class ParameterGenerator
    {
        public ReadOnlyCollection<SqlParameter> Parameters { get; }

        private readonly Dictionary<string, int> _indices = new Dictionary<string, int>();
        private readonly List<SqlParameter> _parameters = new List<SqlParameter>();

        public ParameterGenerator()
        {
            Parameters = new ReadOnlyCollection<SqlParameter>(_parameters);
        }

        public SqlParameter GetParameter(object value, string prefix = "param")
        {
            if(!_indices.ContainsKey(prefix))
            {
                _indices.Add(
                        key: prefix,
                        value: 0
                    );
            }

            // Each prefix counts from zero on its own: calls with "param", "param" and "id" give
            // @param0, @param1 and @id0.
            var p = new SqlParameter(
                    parameterName: $"@{prefix}{_indices[prefix]++}",
                    value: value
                );

            _parameters.Add(p);

            return (p);
        }
    }
}
