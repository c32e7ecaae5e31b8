/*
 * Builds JavaScript source text that calls a bridge object's call function with a module name, a
 * method name and an array of arguments. The constructor receives the expression that goes before
 * ".call(". One CreateJsCall overload serializes a sequence of .NET values itself, and the other
 * inserts an argument list the caller has already built. Each value becomes a bare numeric literal
 * if its invariant-culture text parses as a double, and otherwise a single-quoted, escaped string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Zenrizo.BRAVITOR.Clients.Core.JsBridge
{
    public class JsBridgeFormatter
    {
        private readonly string javaScriptBridgeCallSignature;

        public JsBridgeFormatter(string javaScriptBridgeCallSignature)
        {
            this.javaScriptBridgeCallSignature = javaScriptBridgeCallSignature;
        }

        public string CreateJsCall(JsModuleMethod javaScriptMethod, IEnumerable<object> parameters)
        {
            var parameterArray = this.CombineParametersToJson(parameters);

            // Example: ScrollTo with parameters { 3.5, true, "it's" } gives
            // bridge.fromClient.call('bookContent', 'scrollTo', [3.5,'true','it\'s']); when the
            // formatter was built with that signature.
            return string.Format("{0}.call('{1}', '{2}', [{3}]);", this.javaScriptBridgeCallSignature, javaScriptMethod.ModuleName, javaScriptMethod.MethodName, parameterArray);
        }

        public string CreateJsCall(JsModuleMethod javaScriptMethod, string jsonParameterString)
        {
            // The string is placed between the brackets unchanged, so it must already be
            // comma-separated JavaScript items with their own quoting.
            return string.Format("{0}.call('{1}', '{2}', [{3}]);", this.javaScriptBridgeCallSignature, javaScriptMethod.ModuleName, javaScriptMethod.MethodName, jsonParameterString);
        }

        private string CombineParametersToJson(IEnumerable<object> parameters)
        {
            IList<string> arrayItems = new List<string>();

            foreach (var param in parameters)
            {
                double numeric;
                string parameter;

                var invariantText = Convert.ToString(param, CultureInfo.InvariantCulture);
                // The check runs on text, so a string such as "1e3" is also emitted unquoted.
                // Invariant culture keeps 3.5 from becoming "3,5", which would split one argument
                // into two.
                if (double.TryParse(invariantText, NumberStyles.Float, CultureInfo.InvariantCulture, out numeric))
                {
                    parameter = invariantText;
                }
                else if (param is bool)
                {
                    // A bool's text "True" fails the numeric parse and lands here. It is sent as
                    // the quoted string 'true', not as a JavaScript boolean.
                    parameter = "'" + param.ToString().ToLowerInvariant() + "'";
                }
                else
                {
                    parameter = "'" + EscapeJsString(param.ToString()) + "'"; // put it in quotes
                }
                arrayItems.Add(parameter);
            }

            return string.Join(",", arrayItems);
        }

        private static string EscapeJsString(string value)
        {
            // Each character is escaped independently, so a backslash added by one case is never
            // escaped again by another.
            var builder = new StringBuilder(value.Length);
            foreach (var c in value)
            {
                switch (c)
                {
                    case '\\': builder.Append("\\\\"); break;
                    case '\'': builder.Append("\\'"); break;
                    case '"': builder.Append("\\\""); break;
                    case '\n': builder.Append("\\n"); break;
                    case '\r': builder.Append("\\r"); break;
                    default:
                        if (c < 0x20 || c == '\u2028' || c == '\u2029')
                        {
                            builder.Append("\\u").Append(((int)c).ToString("x4"));
                        }
                        else
                        {
                            builder.Append(c);
                        }
                        break;
                }
            }
            return builder.ToString();
        }
    }
}
