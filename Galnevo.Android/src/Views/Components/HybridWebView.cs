/*
 * Extends the Android WebView with JavaScript enabled and a client whose page-finished signal is
 * forwarded to OnFinished. Scripts go in through InjectJavascriptAsync, which posts the evaluation
 * to the view's thread and completes a task once the result string arrives. Calls from the page
 * come back through HandleJsCall. It reads the delegates that the Bind and Unbind overloads keep
 * in one name-keyed dictionary, shared under a lock, and invokes those whose parameter count
 * matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Util;
using Android.Webkit;
using Galnevo.PCL.Interfaces;

namespace Galnevo.Android.Views.Components
{
    /// <summary>
    /// Web view that runs scripts for the view models and passes calls from the page's JavaScript
    /// (HandleJsCall) to the callbacks bound under their function name.
    /// </summary>
    public class HybridWebView : WebView, IHybridWebView
    {
        /// <summary>
        /// Maps a function name to the delegates bound under it, so one name can hold several
        /// delegates of different arities. Every access locks on this dictionary itself.
        /// </summary>
        private readonly Dictionary<string, List<Delegate>> callbacks = new Dictionary<string, List<Delegate>>();

        public HybridWebView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            this.Settings.JavaScriptEnabled = true;
            var client = new HybridWebViewClient();
            // The lambda reads OnFinished only when a page finishes, so a handler assigned after
            // construction is still called.
            client.OnFinished += () => this.OnFinished?.Invoke();
            this.SetWebViewClient(client);
        }

        /// <summary>
        /// Raised when a page has finished loading, as long as no other client was set.
        /// </summary>
        public Action OnFinished { get; set; }

        /// <summary>
        /// Runs the script on the UI thread; the task ends after the callback got the result.
        /// </summary>
        public Task InjectJavascriptAsync(string script, Action<string> callback)
        {
            // The bool value only marks completion; callers await the task, not a result.
            var done = new TaskCompletionSource<bool>();
            // Post queues the evaluation on the view's UI thread, so this method can be called
            // from any thread.
            this.Post(() => this.EvaluateJavascript(script, new ValueCallback(result =>
            {
                // The result is the string form of the value the script produced, or null when the
                // Java side passes no value.
                callback?.Invoke(result);
                done.TrySetResult(true);
            })));
            return done.Task;
        }

        /// <summary>
        /// Each overload stores the delegate as given; binding the same delegate twice makes
        /// HandleJsCall invoke it twice.
        /// </summary>
        public void BindJavascriptCallback(string functionName, Action callback) => this.Bind(functionName, callback);

        public void BindJavascriptCallback(string functionName, Action<string> callback) => this.Bind(functionName, callback);

        public void BindJavascriptCallback(string functionName, Action<string, string> callback) => this.Bind(functionName, callback);

        public void BindJavascriptCallback(string functionName, Action<string, string, string> callback) => this.Bind(functionName, callback);

        /// <summary>
        /// List.Remove drops the first delegate equal to the one passed, meaning same target and
        /// method, so one Unbind undoes one Bind.
        /// </summary>
        public void UnbindJavascriptCallback(string functionName, Action callback) => this.Unbind(functionName, callback);

        public void UnbindJavascriptCallback(string functionName, Action<string> callback) => this.Unbind(functionName, callback);

        public void UnbindJavascriptCallback(string functionName, Action<string, string> callback) => this.Unbind(functionName, callback);

        public void UnbindJavascriptCallback(string functionName, Action<string, string, string> callback) => this.Unbind(functionName, callback);

        /// <summary>
        /// Calls every callback bound under the name that takes as many strings as were passed.
        /// </summary>
        public void HandleJsCall(string functionName, params string[] parameters)
        {
            List<Delegate> bound;
            lock (this.callbacks)
            {
                // Copying under the lock lets callbacks bind or unbind while the loop below runs,
                // without changing the list being enumerated. An unknown name gives an empty list
                // and the call does nothing.
                bound = this.callbacks.TryGetValue(functionName, out var list) ? list.ToList() : new List<Delegate>();
            }

            // Matching is by count only. A call to a name with two strings runs an Action<string,
            // string> bound under that name and skips an Action or Action<string> bound under the
            // same name.
            foreach (var callback in bound.Where(c => c.Method.GetParameters().Length == parameters.Length))
            {
                // DynamicInvoke wraps an exception from a callback in TargetInvocationException,
                // which reaches the caller and stops the remaining callbacks.
                callback.DynamicInvoke(parameters.Cast<object>().ToArray());
            }
        }

        public void LoadHtml(string html, string baseUrl)
        {
            // The HTML is loaded as UTF-8 text/html, with relative links resolved against baseUrl
            // and no history URL.
            this.LoadDataWithBaseURL(baseUrl, html, "text/html", "UTF-8", null);
        }

        private void Bind(string functionName, Delegate callback)
        {
            lock (this.callbacks)
            {
                if (!this.callbacks.TryGetValue(functionName, out var list))
                {
                    // The list is created on the first bind of a name; the entry stays even after
                    // Unbind empties it.
                    this.callbacks[functionName] = list = new List<Delegate>();
                }

                list.Add(callback);
            }
        }

        private void Unbind(string functionName, Delegate callback)
        {
            lock (this.callbacks)
            {
                if (this.callbacks.TryGetValue(functionName, out var list))
                {
                    list.Remove(callback);
                }
            }
        }

        /// <summary>
        /// Adapts Android's IValueCallback to a .NET action. It derives from Java.Lang.Object so
        /// that it can be handed to the Java side.
        /// </summary>
        private class ValueCallback : Java.Lang.Object, IValueCallback
        {
            private readonly Action<string> received;

            public ValueCallback(Action<string> received)
            {
                this.received = received;
            }

            public void OnReceiveValue(Java.Lang.Object value)
            {
                this.received(value?.ToString());
            }
        }
    }
}
