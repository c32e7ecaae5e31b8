/*
 * Contract for a web view that loads HTML with a base URL, injects JavaScript whose string result
 * goes to a callback, and lets named JavaScript functions call into .NET handlers that take zero
 * to three string arguments.
 */
using System;
using System.Threading.Tasks;

namespace Galnevo.PCL.Interfaces
{
    public interface IHybridWebView
    {
        Action OnFinished { get; set; }

        Task InjectJavascriptAsync(string script, Action<string> callback);

        void BindJavascriptCallback(string functionName, Action callback);

        void BindJavascriptCallback(string functionName, Action<string> callback);

        void BindJavascriptCallback(string functionName, Action<string, string> callback);

        void BindJavascriptCallback(string functionName, Action<string, string, string> callback);

        void UnbindJavascriptCallback(string functionName, Action callback);

        void UnbindJavascriptCallback(string functionName, Action<string> callback);

        void UnbindJavascriptCallback(string functionName, Action<string, string> callback);

        void UnbindJavascriptCallback(string functionName, Action<string, string, string> callback);

        /// <summary>
        /// Takes a function name and its string arguments, matching the arities of the bound
        /// callbacks.
        /// </summary>
        void HandleJsCall(string functionName, params string[] parameters);

        void LoadHtml(string html, string baseUrl);
    }
}
