/*
 * Holds a string value in its own type, set only at construction.
 */
namespace DaldaVex.QueryTools
{
    public class SqlLiteral
    {
        public string Value { get; private set; }

        public SqlLiteral(string value)
        {
            Value = value;
        }
    }
}
