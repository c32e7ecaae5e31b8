using Android.Webkit;
using System;
using System.IO;
using Galnevo.PCL.Infrastructure;

namespace Galnevo.Android.Views.Components
{
	public class HybridWebViewClient : WebViewClient
	{
		public event Action OnFinished;

		public override void OnPageFinished (WebView view, string url)
		{
			if (this.OnFinished != null) 
			{
				this.OnFinished ();
			}

			base.OnPageFinished (view, url);
		}


	}


	public class ReaderWebViewClient : HybridWebViewClient
	{
		public override WebResourceResponse ShouldInterceptRequest(WebView view, string url)
		{
			if (!url.Contains("galnevo://"))
				return base.ShouldInterceptRequest(view, url);

			var parts = url.Split("/".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

			if (parts.Length != 4)
				return null;

			var bookId = parts[1];
			var lessonId = parts[2];
			var imageName = parts [3];
			var localDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			var path = Path.Combine(localDir, "Books", bookId, lessonId);
			path = Path.Combine(path, "additions");
			try
			{
				var filePath = Path.Combine(path, "images", imageName);

				var booksDir = Path.GetFullPath(Path.Combine(localDir, "Books")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
				var fullFilePath = Path.GetFullPath(filePath);
				// A book or lesson id of ".." can resolve to a path outside Books, so any full
				// path not under that folder returns null instead of a stream.
				if (!fullFilePath.StartsWith(booksDir, StringComparison.Ordinal))
					return null;

				var content = File.OpenRead(fullFilePath);
				// The MIME type is image/png whatever the file's extension; a missing or
				// unreadable file throws, and the catch below logs and reports it.
				var response = new WebResourceResponse("image/png", "UTF-8", content);

				return response;
			}
			catch (Exception ex)
			{
				ServiceLocator.GetLogger().Error("Couldn't load external content: " + url, ex);
				ServiceLocator.Container.GetInstance<ICrashReportManager>().SendException(ex);
				return null;
			}
		}
	}
}
