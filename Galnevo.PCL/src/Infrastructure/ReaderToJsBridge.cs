/*
 * Connects the reader to book content running in a hybrid web view, in both directions. Outgoing
 * calls turn a JsModuleMethod plus an argument array or a ready JSON string into a script through
 * a JsBridgeFormatter rooted at "bridge.fromClient", then inject that script into the web view.
 * Incoming calls arrive through named JavaScript callbacks bound in the constructor; private
 * handlers parse their string arguments into ids, numbers or coordinates and raise the matching
 * events. The events start as empty delegates, so the handlers raise them without null checks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.JsBridge;
using Zenrizo.BRAVITOR.Clients.Core.UI;
using Zenrizo.BRAVITOR.Common.Core.BookContent;
using Zenrizo.BRAVITOR.Common.Core.Infrastructure;
using Galnevo.PCL.Interfaces;

namespace Galnevo.PCL.Infrastructure
{
	public class ReaderToJsBridge
	{
		#region fields

		/// <summary>
		/// Sent unchanged as the second argument of both scroll calls, so changing it shifts
		/// scrolling by position and by id alike.
		/// </summary>
		const int ScrollOffset = -80;

		private readonly IHybridWebView hybridWebView;
		private readonly JsBridgeFormatter jsBridgeFormatter;
		private readonly IJsonConverter jsonConverter;

		#endregion

		#region events

		/// <summary>
		/// Each event starts with a no-op delegate, so it stays non-null even after every
		/// subscriber removes itself.
		/// </summary>
		public event Action<string, string> AnnotationClicked = delegate { };
		public event Action<string, string, string> BookImageClicked = delegate { };
		public event Action JavaScriptBridgeInitialized = delegate { };
		public event Action<string, string> NavigateToChapter = delegate { };
		public event Action<string> OpenUrlInWebView = delegate { };
		public event Action<int, BravitorId?, string> PositionChanged = delegate { };
		public event Action SelectionBegan = delegate { };
		public event Action SelectionCanceled = delegate { };
		public event Action<float[], float[]> SelectionEnded = delegate { };

		/// <summary>
		/// Unlike the events above, this is a settable delegate: assigning replaces the listener
		/// rather than adding one, and it can be set to null, hence the check in
		/// HandleSelectedText.
		/// </summary>
		public Action<BravitorId, BravitorId, string> TextSelected { get; set; }

		#endregion

		#region public

		/// <summary>
		/// The jsonConverter comes from the service locator, so the container must be configured
		/// before construction. Each callback name must match the name the page script invokes, and
		/// each delegate's parameter count fixes how many string arguments that callback carries.
		/// </summary>
		public ReaderToJsBridge(IHybridWebView hybridWebView)
		{
			this.hybridWebView = hybridWebView;
			this.jsBridgeFormatter = new JsBridgeFormatter("bridge.fromClient");
			this.TextSelected = delegate { };
			this.jsonConverter = ServiceLocator.Container.GetInstance<IJsonConverter>();

			this.hybridWebView.BindJavascriptCallback("notifyJavaScriptBridgeInitialized",
				new Action(this.HandleJavascriptBridgeInitialized));
			this.hybridWebView.BindJavascriptCallback("openExternalUrl", new Action<string>(this.HandleOpenUrl));
			this.hybridWebView.BindJavascriptCallback("notifyPositionChanged", new Action<string, string, string>(this.HandlePositionChanged));
			this.hybridWebView.BindJavascriptCallback("navigateToChapter", new Action<string, string>(this.HandleNavigateToChapter));
			this.hybridWebView.BindJavascriptCallback("annotationClicked", new Action<string, string>(this.HandleAnnotationClicked));
			this.hybridWebView.BindJavascriptCallback("notifySelectedText", new Action<string, string, string>(this.HandleSelectedText));
			this.hybridWebView.BindJavascriptCallback("bookImageClicked", new Action<string>(this.HandleBookImageClicked));
			this.hybridWebView.BindJavascriptCallback("selectionBegan", new Action(this.HandleSelectionBegan));
			this.hybridWebView.BindJavascriptCallback("selectionCanceled", new Action(this.HandleSelectionCanceled));
			this.hybridWebView.BindJavascriptCallback("selectionEnded", new Action<string>(this.HandleSelectionEnded));
		}

		public async Task AddAnnotationsFromList(
			IEnumerable<AnnotationJavaScriptDTO> annotationList)
		{
			// Materialised once, so the enumerable is read a single time for both the emptiness
			// check and the serialisation.
			var annotations = annotationList.ToArray();
			// An empty list injects no script at all.
			if (annotations.Any())
			{
				var jsonAnnotations = await jsonConverter.SerializeWithCustomJavaScriptDateTimeConverterAsync(annotations);
				await ExecuteJavaScriptMethodAsync(JsBridgeLibrary.Annotations.AddAnnotationsFromList, jsonAnnotations);
			}
		}

		public async Task ApplyAnnotationSettings(bool showOwn, bool showClassMates, bool showTeacher)
		{
			await ExecuteJavaScriptMethodAsync(JsBridgeLibrary.BookContent.ApplyAnnotationSettings, new object[] { showOwn, showClassMates, showTeacher });
		}

		public async Task ApplyDisplaySettings(FontFamily fontFamily, FontSize fontSize)
		{
			// The size goes out as its enum's integer value and the family as its lowercased enum
			// name; the third argument is always "white".
			await
				ExecuteJavaScriptMethodAsync(JsBridgeLibrary.BookContent.ApplySettings, new object[] { (int)fontSize,
					fontFamily.ToString().ToLower(), "white" });
		}

		public async Task AttentionRemoveAsync()
		{
			await ExecuteJavaScriptMethodAsync(JsBridgeLibrary.BookContent.AttentionRemove, string.Empty);
		}

		#region Text-Selection
		public async Task RemoveCustomSelectionAsync()
		{
			// Written as a literal script rather than through the formatter.
			await ExecuteJavaScriptMethodAsync("bridge.fromClient.call('annotations', 'removeSelection', []);");
		}

		#endregion Text-Selection

		public async Task AttentionToByPositionsAsync(int[] positions)
		{
			// A null or empty array sends nothing.
			if (positions != null && positions.Length > 0)
			{
				var jsonPositions = await jsonConverter.SerializeAsync(positions);
				await ExecuteJavaScriptMethodAsync(JsBridgeLibrary.BookContent.AttentionToByPositions, jsonPositions);
			}
		}

		public async Task DeleteAnnotationAsync(Guid annotationId)
		{
			await ExecuteJavaScriptMethodAsync(JsBridgeLibrary.Annotations.DeleteAnnotationFromDom, new object[] { annotationId });
		}

		public async Task DeleteAnnotationsAsync(IEnumerable<Guid> annotationIds)
		{
			// Each id gets its own injection, awaited in turn, so deletions run in order and a
			// failure stops the remaining ones.
			foreach (var id in annotationIds)
			{
				await ExecuteJavaScriptMethodAsync(JsBridgeLibrary.Annotations.DeleteAnnotationFromDom, new object[] { id });
			}
		}

		public async Task GetSelectedTextAsync()
		{
			await ExecuteJavaScriptMethodAsync(JsBridgeLibrary.Annotations.GetSelectedText, string.Empty);
		}

		public async Task NavigateToChapterInternalLinkAsync(string anchor)
		{
			// Prefixes "#" only when it is missing: "intro" becomes "#intro", while "#intro" is
			// passed as is. A null anchor throws.
			await ExecuteJavaScriptMethodAsync(JsBridgeLibrary.BookContent.HandleInBookLink, new object[] { anchor.StartsWith("#", StringComparison.Ordinal) ? anchor : "#" + anchor });
		}

		public async Task NavigateToElementByIdAsync(string elementId)
		{
			// The element id is sent as an in-book anchor, so "p12" is handled as "#p12".
			await NavigateToChapterInternalLinkAsync(elementId);
		}

		public async Task ScrollToPosition(string position)
		{
			await ExecuteJavaScriptMethodAsync(JsBridgeLibrary.BookContent.ScrollTo, new object[] { position, ScrollOffset });
		}

		public async Task ScrollToPositionByBravitorId(string bravitorId)
		{
			await ExecuteJavaScriptMethodAsync(JsBridgeLibrary.BookContent.ScrollToElementByBravitorId, new object[] { bravitorId, ScrollOffset });
		}

		#endregion

		#region private

		private async Task ExecuteJavaScriptMethodAsync(JsModuleMethod javaScriptMethod, IEnumerable<object> parameters)
		{
			string jsCall = this.jsBridgeFormatter.CreateJsCall(javaScriptMethod, parameters);
			await ExecuteJavaScriptMethodAsync(jsCall);
		}

		private async Task ExecuteJavaScriptMethodAsync(JsModuleMethod javaScriptMethod, string jsonParameterString)
		{
			string jsCall = this.jsBridgeFormatter.CreateJsCall(javaScriptMethod, jsonParameterString);
			await ExecuteJavaScriptMethodAsync(jsCall);
		}
		private async Task ExecuteJavaScriptMethodAsync(string script)
		{
			// The second argument is always null.
			await this.hybridWebView.InjectJavascriptAsync(script, null);
		}

		private void HandleAnnotationClicked(string annotationId, string authorType)
		{
			this.AnnotationClicked(annotationId, authorType);
		}

		private void HandleBookImageClicked(string imageUrl)
		{
			// Empty entries are dropped, so both "a/cat/b1/pic.png" and "/a/cat/b1/pic.png" give
			// cat, b1 and pic.png at indexes 1 to 3. The first segment and any after the fourth
			// are ignored, and fewer than four segments throws.
			var imageParams = imageUrl.Split("/".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			var category = imageParams[1];
			var bookId = imageParams[2];
			var image = imageParams[3];

			this.BookImageClicked(category, bookId, image);
		}

		private void HandleJavascriptBridgeInitialized()
		{
			this.JavaScriptBridgeInitialized();
		}

		private void HandleNavigateToChapter(string chapter, string id)
		{
			this.NavigateToChapter(chapter, id);
		}


		private void HandleOpenUrl(string url)
		{
			this.OpenUrlInWebView(url);
		}

		/// <summary>
		/// The position is parsed with int.Parse in the current culture and throws if it is not an
		/// integer. The element id may be absent, because it is parsed as nullable. The annotation
		/// id passes through unparsed.
		/// </summary>
		private void HandlePositionChanged(string position, string topMostElementId, string topMostAnnotationId)
		{
			// topMostElementId is a bravitor-id!
			this.PositionChanged(int.Parse(position), BravitorId.ParseNullable(topMostElementId), topMostAnnotationId);
		}

		private void HandleSelectedText(string startId, string endId, string text)
		{
			if (this.TextSelected != null)
			{
				// Both ids use the non-nullable Parse, unlike the top element id in
				// HandlePositionChanged.
				this.TextSelected(BravitorId.Parse(startId), BravitorId.Parse(endId), text);
			}
		}
		private void HandleSelectionBegan()
		{
			this.SelectionBegan();
		}
		private void HandleSelectionCanceled()
		{
			this.SelectionCanceled();
		}

		private void HandleSelectionEnded(string positions)
		{
			// string positions
			// topLeft.x;topLeft.y;bottomRight.x;bottomRight.y

			var pointStrings = positions.Split(';');
			// Needs at least four ';'-separated values or indexing throws. float.Parse uses the
			// invariant culture, so the page's dot decimal separator is read on every device.
			var topLeft = new[] {
				float.Parse(pointStrings[0], CultureInfo.InvariantCulture),
				float.Parse(pointStrings[1], CultureInfo.InvariantCulture) };

			var bottomRight = new[] {
				float.Parse(pointStrings[2], CultureInfo.InvariantCulture),
				float.Parse(pointStrings[3], CultureInfo.InvariantCulture) };

			// The invariant culture parses the text "NaN" as float.NaN, so a selection with any
			// NaN corner is dropped silently and SelectionEnded is not raised.
			if (float.IsNaN(topLeft[0]) || float.IsNaN(topLeft[1]) || float.IsNaN(bottomRight[0]) || float.IsNaN(bottomRight[1]))
			{
				return;
			}

			// Both arrays hold x then y. Any values after the fourth are ignored.
			this.SelectionEnded(topLeft, bottomRight);
		}

		#endregion
	}
}
