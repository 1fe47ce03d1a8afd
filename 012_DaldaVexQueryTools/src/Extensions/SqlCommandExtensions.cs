using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;

// ReSharper disable once CheckNamespace
namespace DaldaVex.QueryTools.Extensions
{
    /// <summary>
    /// Extends SqlCommand with several helper methods
    /// </summary>
    public static class SqlCommandExtensions
    {
        /// <summary>
        /// This method turns on parameter replacement with array support.
        /// </summary>
        public static SqlCommand EnableArrayReplacement(this SqlCommand command)
        {
            // Only plain text commands are rewritten; stored procedure calls keep their parameters
            // untouched.
            if (command.CommandType != CommandType.Text)
                return command;

            if (command.Parameters.Count == 0)
                return command;

            // The parameter list is copied to an array first because parameters are removed and
            // added inside the loop.
            foreach (var parameter in command.Parameters.Cast<SqlParameter>().Select(p => p).ToArray())
            {
                var value = parameter.Value;

                // Don't just check value as IEnumerable because that includes strings
                if (!IsEnumerable(value))
                    continue;

                // Remove the original parameter
                command.Parameters.Remove(parameter);

                // A value is either a flat list, giving (@p_0,@p_1), or a list of lists, giving
                // (@p_0_0,@p_0_1),(@p_1_0); mixing both shapes throws.
                var needsParentheses = false;
                var replacements = new List<string>();
                var parameterIndex = 0;
                foreach (var item in (IEnumerable) value)
                {
                    // If this is the first item in the value of this parameter, and it isn't
                    // enumerable, use the parameter name alone in the IN(...) clause, and don't
                    // wrap the parameter name in parentheses.
                    if (!IsEnumerable(item))
                    {
                        // Reaching a scalar after a nested list means the shapes are mixed.
                        if (needsParentheses)
                            throw new ArgumentException("Parameter values may not be an enumerable which contains a mix of enumerable and non-enumerable values", nameof(command));

                        var singleReplacement = string.Format("{0}_{1}", parameter.ParameterName, parameterIndex);
                        replacements.Add(singleReplacement);
                        command.Parameters.Add(new SqlParameter(singleReplacement, item));
                    }
                    else
                    {
                        // If this is the second item in the value of this parameter, it
                        // must be enumerable, and we wrap the parameter name in parentheses.
                        if (!needsParentheses && parameterIndex > 0)
                            throw new ArgumentException("Parameter values may not be an enumerable which contains a mix of enumerable and non-enumerable values", nameof(command));

                        needsParentheses = true;

                        var reps = new List<string>();

                        var subParameterIndex = 0;
                        foreach (var subItem in (IEnumerable) item)
                        {
                            var subParameterName = string.Format("{0}_{1}_{2}", parameter.ParameterName, parameterIndex, subParameterIndex);
                            reps.Add(subParameterName);
                            command.Parameters.Add(new SqlParameter(subParameterName, subItem));
                            subParameterIndex++;
                        }
                        // An empty inner list produces "()", which SQL Server rejects.
                        replacements.Add("(" + string.Join(",", reps) + ")");
                    }

                    parameterIndex++;
                }

                string replacement;
                // For lists of lists the outer parentheses are left to the command text, e.g. IN
                // (VALUES @p) style constructs.
                if (needsParentheses)
                    replacement = string.Join(",", replacements);
                else if (replacements.Count == 0)
                    replacement = "(" + EmptyArrayReplacement + ")"; // Empty array => turns into NULL in SQL
                else
                    replacement = "(" + string.Join(",", replacements) + ")";

                // Every occurrence of the name is replaced, so one list parameter may appear
                // several times in the text.
                command.CommandText = ReplaceParameter(command.CommandText, parameter.ParameterName, replacement);
            }

            return command;
        }

        internal static bool IsEnumerable(object value)
        {
            return value is IEnumerable && !(value is string);
        }

        // This regex matches a valid @parameter name.
        private static readonly Regex ValidParameterRegex = new Regex("^@([a-zA-Z0-9@$#_])+$", RegexOptions.CultureInvariant);

        /// <summary>
        /// Text is replaced everywhere, including inside string literals and comments in the SQL.
        /// </summary>
        internal static string ReplaceParameter(string text, string parameterName, string replacement)
        {
            // The name is spliced into a regex, so checking it first keeps regex metacharacters
            // out of the pattern.
            if (!ValidParameterRegex.IsMatch(parameterName))
                throw new ArgumentException("Invalid parameter name " + parameterName + ".", nameof(parameterName));
            
            // The "negative lookahead" clause here is the easiest way I've found to distinguish
            // between overlapping parameter names. A parameter name will logically overlap
            // another parameter name if the two have a common substring at the beginning,
            // like the strings "@param" and "@param2". The following regex will find both
            // of these parameters in the text "@param2", so we need some way to distinguish them.
            // The negative lookahead clause specifies a set of characters that fail the query
            // when they follow "@param", which prevents the query from accidentally overriding
            // the SqlLiteral parameter.

            // Disclaimer: The characters in that lookahead clause are the characters allowed as part
            // of a SQL parameter.
            var parameterRegex = new Regex(parameterName + "(?![a-zA-Z0-9@$#_])", RegexOptions.CultureInvariant);
            // The replacement is treated as a substitution pattern, so a '$' in it would be
            // interpreted rather than copied.
            return parameterRegex.Replace(text, replacement);
        }

        private const string EmptyArrayReplacement = "SELECT NULL WHERE 1 != 1";

        /// <summary>
        /// Replaces all <see cref="SqlLiteral"/> parameters with their text value.
        /// </summary>
        public static SqlCommand EnableSqlLiterals(this SqlCommand command)
        {
            // Literal values are written into the command text as-is, with no quoting or escaping.
            foreach (var parameter in command.Parameters.Cast<SqlParameter>().Select(p => p).ToArray())
            {
                if (!(parameter.Value is SqlLiteral literal))
                    continue;

                command.Parameters.Remove(parameter);
                command.CommandText = ReplaceParameter(command.CommandText, parameter.ParameterName, literal.Value);
            }
            return command;
        }
    }
}
