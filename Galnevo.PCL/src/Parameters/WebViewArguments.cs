using System;
using Galnevo.PCL.BaseMvvm;

namespace Galnevo.PCL.Parameters
{
    /// <summary>
    /// The page a web view shows, with the title shown above it.
    /// </summary>
    public class WebViewArguments : BaseArguments
    {
        public WebViewArguments(string title, Uri uri)
        {
            Title = title;
            Uri = uri;
        }

        public string Title { get; set; }
        public Uri Uri { get; set; }
    }
}
