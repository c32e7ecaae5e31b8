/*
 * OnCreate wires the web view, its link client and the view model's events, binds the toolbar
 * buttons, and finally starts opening the book. A text selection takes three steps. The bridge's
 * SelectionEnded shows the menu. A menu entry stores its action and asks the page for the
 * selection. TextSelected then runs that stored action once and clears the selection in the page.
 * Bookmark, note, display and position dialogs go through ShowDialog, which keeps a dialog open
 * until its input is accepted, and they hand the resulting work to the view model's ActionTrigger.
 * OnDestroy removes the view model handlers that OnCreate added.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Newtonsoft.Json;
using Zenrizo.BRAVITOR.Clients.Core.UI;
using Zenrizo.BRAVITOR.Common.Core.BookContent;
using Zenrizo.BRAVITOR.Common.Core.NotesValidation;
using Galnevo.PCL.Parameters;
using Galnevo.PCL.ViewModels;
using Galnevo.Android.BaseMvvm;
using Galnevo.Android.Views.Components;
using Galnevo.Android.Views.Fragments;

namespace Galnevo.Android.Views.Activities
{
    /// <summary>
    /// The reader screen: shows the chapter HTML that the view model loads into its web view, passes
    /// the page's bridge calls and links to the view model, and hosts the side panels and the
    /// dialogs for bookmarks, notes, display settings and positions.
    /// </summary>
    [Activity(Label = "Galnevo")]
    public class ReaderActivity : BaseActivity<ReaderViewModel, ReaderArguments>
    {
        /// <summary>
        /// The page calls C# by loading "bridge:&lt;function&gt;?&lt;JSON array of strings&gt;" (appAndroid.js).
        /// </summary>
        private const string BridgeScheme = "bridge:";

        /// <summary>
        /// Set in OnCreate and also handed to the view model as its HybridWebView.
        /// </summary>
        private HybridWebView webView;
        /// <summary>
        /// Besides handling navigations, HandleShowImage uses it to read book images.
        /// </summary>
        private ReaderLinkClient client;
        /// <summary>
        /// Null when no panel is open; OnBackPressed relies on this to decide whether back closes a
        /// panel or leaves the screen.
        /// </summary>
        private ReaderSidePanelFragment sidePanel;

        /// <summary>
        /// The highlight-or-note menu shown over the page near a selection, and what the chosen
        /// entry does with the selection the page then sends.
        /// </summary>
        private View selectedTextMenu;
        /// <summary>
        /// Set by AskForSelection and consumed by HandleTextSelected, so a selection that arrives
        /// without a pending menu choice does nothing.
        /// </summary>
        private Func<BravitorId, BravitorId, string, Task> selectionAction;

        /// <summary>
        /// Hides the side panel container and removes the open panel; animated tells whether the
        /// panel slides out or disappears at once.
        /// </summary>
        public void CloseSidePanel(bool animated)
        {
            var sidePanelView = FindViewById(Resource.Id.sidePanel);
            if (sidePanelView != null)
            {
                sidePanelView.Visibility = ViewStates.Gone;
            }

            if (this.sidePanel != null)
            {
                // The fragment transaction is committed asynchronously. Clearing the field makes
                // the next back press leave the screen.
                this.FragmentManager.BeginTransaction().Remove(this.sidePanel).Commit();
                this.sidePanel = null;
            }
        }

        /// <summary>
        /// Shows the panel in the side panel container, in place of the one open before.
        /// </summary>
        public void OpenSidePanel(ReaderSidePanelFragment panel)
        {
            this.sidePanel = panel;
            // Each new panel gets its own close handler, which closes it with animation.
            panel.OnSidePanelClose += () => this.CloseSidePanel(true);
            // Replace swaps out whatever fragment the container held, so a previously open panel
            // is dropped without going through CloseSidePanel.
            this.FragmentManager.BeginTransaction().Replace(Resource.Id.sidePanel, panel).Commit();
            FindViewById(Resource.Id.sidePanel).Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Handles a URL the page navigates to: bridge calls go to the bound callbacks, web and
        /// mail links to the view model as external links. Returns false for everything the web
        /// view loads itself (anchors inside the chapter).
        /// </summary>
        public bool HandleLink(string url)
        {
            if (url.StartsWith(BridgeScheme, StringComparison.Ordinal))
            {
                // Split into at most two parts, so a '?' inside the parameters stays in them.
                // Example: "bridge:f?%5B%22a%22%5D" gives the function "f" and, once unescaped and
                // deserialized, the parameters ["a"]. A call without '?' gets an empty parameter
                // array.
                var call = url.Substring(BridgeScheme.Length).Split(new[] { '?' }, 2);
                var parameters = call.Length > 1 ? JsonConvert.DeserializeObject<string[]>(Uri.UnescapeDataString(call[1])) : new string[0];
                this.webView.HandleJsCall(call[0], parameters);
                return true;
            }

            // The scheme test ignores case. The whole URL is passed on as the single parameter of
            // the openExternalUrl call.
            if (url.StartsWith("http:", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https:", StringComparison.OrdinalIgnoreCase) || url.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase))
            {
                this.webView.HandleJsCall("openExternalUrl", url);
                return true;
            }

            // Returning false lets ReaderLinkClient fall back to the base web view client.
            return false;
        }

        public override void OnBackPressed()
        {
            // A first back press closes the open panel; only the next one leaves the screen.
            if (this.sidePanel != null)
            {
                this.CloseSidePanel(true);
                return;
            }

            base.OnBackPressed();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ReaderScreen);

            this.webView = FindViewById<HybridWebView>(Resource.Id.reader_webview);
            this.client = new ReaderLinkClient(this);
            // Forwards the client's page-finished notice to the web view's OnFinished hook, read
            // when it fires, so a hook set later is still used.
            this.client.OnFinished += () => this.webView.OnFinished?.Invoke();
            this.webView.SetWebViewClient(this.client);
            // The view model gets the web view and the book before the handlers are subscribed and
            // before OpenBook runs.
            this.ViewModel.HybridWebView = this.webView;
            this.ViewModel.BookshelfBook = this.Arguments.BookshelfBook;
            this.ViewModel.OnBookLoaded += this.HandleBookLoaded;
            this.ViewModel.OnOpenMailClient += this.HandleOpenMailClient;
            this.ViewModel.OnCurrentPositionChanged += this.HandleCurrentPositionChanged;
            this.ViewModel.OnOwnAnnotationClicked += this.HandleOwnAnnotationClicked;
            // Teacher and classmate annotations share one handler, which shows them read only.
            this.ViewModel.OnTeacherAnnotationClicked += this.HandleOthersAnnotationClicked;
            this.ViewModel.OnClassmateAnnotationClicked += this.HandleOthersAnnotationClicked;
            this.ViewModel.OnShowImage += this.HandleShowImage;

            var bridge = this.ViewModel.ReaderToJsBridge;
            bridge.SelectionBegan += this.HideSelectedTextMenu;
            bridge.SelectionCanceled += this.HideSelectedTextMenu;
            bridge.SelectionEnded += this.ShowSelectedTextMenu;
            // Assigned rather than added, so it replaces any earlier TextSelected handler.
            bridge.TextSelected = this.HandleTextSelected;
            // Inflated against the web view's parent without attaching, so it carries that
            // parent's layout parameters, which ShowSelectedTextMenu casts to margin parameters.
            // It is added to the parent only when a selection ends.
            this.selectedTextMenu = this.LayoutInflater.Inflate(Resource.Layout.SelectedTextMenu, (ViewGroup)this.webView.Parent, false);
            this.selectedTextMenu.FindViewById(Resource.Id.add_highlight).Click += (sender, e) => this.AskForSelection(this.AddHighlight);
            this.selectedTextMenu.FindViewById(Resource.Id.add_note).Click += (sender, e) => this.AskForSelection(this.AddNote);

            // Every tap builds a fresh panel fragment.
            this.OnClick(Resource.Id.bottomPanel_contents, () => this.OpenSidePanel(new ContentsSidePanelFragment()));
            this.OnClick(Resource.Id.bottomPanel_bookmarks, () => this.OpenSidePanel(new BookmarksSidePanelFragment()));
            this.OnClick(Resource.Id.bottomPanel_highlightsAndNotes, () => this.OpenSidePanel(new HighlightSidePanelFragment()));
            this.OnClick(Resource.Id.readerMenu_loupe, () => this.OpenSidePanel(new SearchSidePanelFragment()));
            this.OnClick(Resource.Id.readerMenu_info, () => this.OpenSidePanel(new BookInformationSidePanelFragment()));
            this.OnClick(Resource.Id.readerMenu_paperclip, () => this.OpenSidePanel(new AdditionalFilesSidePanelFragment()));
            this.OnClick(Resource.Id.readerMenu_logout, this.ViewModel.Logout);
            this.OnClick(Resource.Id.readerMenu_settings, () => this.ViewModel.NavigateToView(GalnevoViews.Settings, new SettingsViewArguments { OpenedFromReaderView = true }));
            this.OnClick(Resource.Id.bottomPanel_addBookmark, this.ShowBookmarkDialog);
            this.OnClick(Resource.Id.bottomPanel_textSize, this.ShowDisplaySettingsDialog);
            this.OnClick(Resource.Id.bottomPanel_goToPosition, this.ShowGoToPositionDialog);
            // StepChapter refuses steps past the first or last chapter.
            this.OnClick(Resource.Id.reader_previousChapter, () => this.StepChapter(-1));
            this.OnClick(Resource.Id.reader_nextChapter, () => this.StepChapter(1));

            // Not awaited, since OpenBook is async void, so OnCreate returns before the book has
            // loaded.
            this.OpenBook();
        }

        protected override void OnPause()
        {
            base.OnPause();
            // The null-conditional guards against a missing view model.
            this.ViewModel?.PauseReceiveUserContentTimer();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // The timer restarts only once a book has been opened, so a resume before that starts
            // nothing.
            if (this.ViewModel?.BookOpeningResult != null)
            {
                this.ViewModel.StartRecieveUserContentTimer();
            }
        }

        protected override void OnDestroy()
        {
            // Unsubscribes the handlers added in OnCreate, so the view model no longer calls into
            // the destroyed activity.
            if (this.ViewModel != null)
            {
                this.ViewModel.OnBookLoaded -= this.HandleBookLoaded;
                this.ViewModel.OnOpenMailClient -= this.HandleOpenMailClient;
                this.ViewModel.OnCurrentPositionChanged -= this.HandleCurrentPositionChanged;
                this.ViewModel.OnOwnAnnotationClicked -= this.HandleOwnAnnotationClicked;
                this.ViewModel.OnTeacherAnnotationClicked -= this.HandleOthersAnnotationClicked;
                this.ViewModel.OnClassmateAnnotationClicked -= this.HandleOthersAnnotationClicked;
                this.ViewModel.OnShowImage -= this.HandleShowImage;
            }

            base.OnDestroy();
        }

        /// <summary>
        /// Opens the downloaded book file; without the file, the book already unpacked in the cache.
        /// </summary>
        private async void OpenBook()
        {
            if (File.Exists(this.Arguments.BookPath))
            {
                // The file stream stays open until the view model has finished reading it and is
                // disposed afterwards.
                using (var stream = File.OpenRead(this.Arguments.BookPath))
                {
                    await this.ViewModel.OpenBook(stream);
                }
            }
            else
            {
                // Falls back to opening by the bookshelf book's id as a string.
                await this.ViewModel.OpenBook(this.Arguments.BookshelfBook.Id.ToString());
            }
        }

        private async void StepChapter(int step)
        {
            // Example: at chapter 1 a step of -1 gives 0, which is below 1, so nothing loads.
            // Chapters count from 1 to BookChapterCount.
            var chapter = this.ViewModel.CurrentChapter + step;
            if (chapter >= 1 && chapter <= this.ViewModel.BookChapterCount)
            {
                await this.ViewModel.LoadChapter(chapter);
            }
        }

        private void OnClick(int viewId, Action action)
        {
            // Each call adds one more handler to the view's Click event.
            FindViewById(viewId).Click += (sender, e) => action();
        }

        private void HandleBookLoaded()
        {
            // The book-loaded event can come from another thread, so the title is set on the UI
            // thread.
            RunOnUiThread(() => this.Title = this.ViewModel.BookOpeningResult.Book.Title);
        }

        private void HandleOpenMailClient(string url)
        {
            // ActionSendto with the URL as its data, shown through a chooser with an empty title.
            var intent = new Intent(Intent.ActionSendto, global::Android.Net.Uri.Parse(url));
            StartActivity(Intent.CreateChooser(intent, string.Empty));
        }

        private void HandleCurrentPositionChanged()
        {
            // The position changes may be raised off the UI thread, so the text is set on it.
            RunOnUiThread(() => FindViewById<TextView>(Resource.Id.bottomPanel_readingPosition).Text = this.ViewModel.CurrentPosition);
        }

        /// <summary>
        /// Shows the menu below the selection; the page reports its corners in CSS pixels.
        /// </summary>
        private void ShowSelectedTextMenu(float[] topLeft, float[] bottomRight)
        {
            // Example: with a density of 2, topLeft (10, 50) and bottomRight (200, 80) give
            // margins of 20 left and 160 top, so the menu starts at the selection's left edge just
            // below its bottom.
            var density = Resources.DisplayMetrics.Density;
            // Removed first, because a view that already has a parent cannot be added again.
            this.HideSelectedTextMenu();
            ((ViewGroup.MarginLayoutParams)this.selectedTextMenu.LayoutParameters).SetMargins((int)(topLeft[0] * density), (int)(bottomRight[1] * density), 0, 0);
            ((ViewGroup)this.webView.Parent).AddView(this.selectedTextMenu);
        }

        private void HideSelectedTextMenu()
        {
            ((ViewGroup)this.webView.Parent).RemoveView(this.selectedTextMenu);
        }

        /// <summary>
        /// Asks the page for its selection, which arrives in <see cref="HandleTextSelected"/>.
        /// </summary>
        private async void AskForSelection(Func<BravitorId, BravitorId, string, Task> action)
        {
            // The menu is hidden before the page is asked, so it does not stay over the selection.
            this.HideSelectedTextMenu();
            this.selectionAction = action;
            await this.ViewModel.ReaderToJsBridge.GetSelectedTextAsync();
        }

        private async void HandleTextSelected(BravitorId startId, BravitorId endId, string markedText)
        {
            // Taken and cleared before awaiting, so a second TextSelected that arrives while the
            // action runs finds nothing to do.
            var action = this.selectionAction;
            this.selectionAction = null;
            if (action != null)
            {
                await action(startId, endId, markedText);
                // For AddNote the action returns once the dialog is shown, so the selection is
                // removed while the note dialog is still open.
                await this.ViewModel.ReaderToJsBridge.RemoveCustomSelectionAsync();
            }
        }

        private async Task AddHighlight(BravitorId startId, BravitorId endId, string markedText)
        {
            // A highlight is validated as an annotation with empty note text; if refused, only the
            // toast is shown.
            if (this.IsValid(this.ViewModel.IsAnnotationValid(startId, endId, string.Empty, markedText)))
            {
                await this.ViewModel.AddHighlightAsync(startId, endId, markedText);
            }
        }

        private Task AddNote(BravitorId startId, BravitorId endId, string markedText)
        {
            // A new note: no saved note and no delete, and save adds a note for this selection
            // with the entered text and rights.
            this.ShowNoteDialog(Resource.String.Annotation_Note_Text, startId, endId, markedText, null, (text, rights) => this.ViewModel.AddNoteAsync(startId, endId, markedText, text, rights), null);
            return Task.CompletedTask;
        }

        private void HandleOwnAnnotationClicked(string annotationId)
        {
            this.ShowSavedNote(annotationId, true);
        }

        private void HandleOthersAnnotationClicked(string annotationId)
        {
            this.ShowSavedNote(annotationId, false);
        }

        /// <summary>
        /// Shows a note of the page: an own one can be edited or deleted, another's is read only.
        /// </summary>
        private async void ShowSavedNote(string annotationId, bool own)
        {
            // Ids are matched by their string form, ignoring case. An id that is not in the list
            // shows nothing.
            var note = (await this.ViewModel.GetAnnotationList()).FirstOrDefault(a => string.Equals(a.Id.ToString(), annotationId, StringComparison.OrdinalIgnoreCase));
            if (note == null)
            {
                return;
            }

            this.ShowNoteDialog(
                own ? Resource.String.AppReaderPage_ViewAndEditNote_Text : Resource.String.AppReaderPage_ViewNote_Text,
                note.StartId,
                note.EndId,
                note.MarkedText,
                note,
                own ? (text, rights) => this.ViewModel.UpdateAnnotationAsync(note.Id, text, rights) : (Func<string, int, Task>)null,
                own ? () => this.ViewModel.DeleteAnnotationAsync(note.Id) : (Func<Task>)null);
        }

        /// <summary>
        /// Shows a new note (note null) or a saved one. With save, its text and sharing can be
        /// edited and are saved once IsAnnotationValid takes them; with delete, the trash can
        /// deletes it. Without save it is read only.
        /// </summary>
        private void ShowNoteDialog(int title, BravitorId startId, BravitorId endId, string markedText, AnnotationJavaScriptDTO note, Func<string, int, Task> save, Func<Task> delete)
        {
            var view = this.LayoutInflater.Inflate(Resource.Layout.NoteDialog, null);
            var editField = view.FindViewById<EditText>(Resource.Id.noteDialog_editField);
            var radioGroup = view.FindViewById<RadioGroup>(Resource.Id.noteDialog_radioGroup);
            view.FindViewById<TextView>(Resource.Id.noteDialog_noteText).Text = markedText;
            // The creation date, position and sharing state exist only for a saved note and are
            // hidden for a new one.
            foreach (var id in new[] { Resource.Id.noteDialog_created, Resource.Id.noteDialog_position, Resource.Id.noteDialog_publicStateText })
            {
                view.FindViewById(id).Visibility = note != null ? ViewStates.Visible : ViewStates.Gone;
            }

            if (note != null)
            {
                // Only the Public rights value counts as public; any other value selects the
                // private radio button.
                var isPublic = note.Rights == (int)ReaderViewModel.AnnotationPrivacy.Public;
                view.FindViewById<TextView>(Resource.Id.noteDialog_created).Text = this.ViewModel.PrettyDateFormatter.GetPrettyDate(note.Created);
                view.FindViewById<TextView>(Resource.Id.noteDialog_position).Text = note.LocalizedPositionText;
                view.FindViewById<TextView>(Resource.Id.noteDialog_publicStateText).Text = GetString(isPublic ? Resource.String.Annotation_PublicNote_Text : Resource.String.Annotation_PrivateNote_Text);
                editField.Text = note.Text;
                radioGroup.Check(isPublic ? Resource.Id.noteDialog_classAndTrainerRadio : Resource.Id.noteDialog_privateRadio);
            }

            // In read-only mode the text cannot be edited and the sharing choice is hidden.
            editField.Enabled = save != null;
            radioGroup.Visibility = save != null ? ViewStates.Visible : ViewStates.Gone;
            view.FindViewById(Resource.Id.viewAndEditNote_trashCan).Visibility = delete != null ? ViewStates.Visible : ViewStates.Gone;
            // Without save the confirm id is 0, so only a close button is shown and the callback
            // below never runs with a null save.
            var dialog = this.ShowDialog(title, view, save != null ? Resource.String.Annotation_Save_Text : 0, () =>
            {
                if (!this.IsValid(this.ViewModel.IsAnnotationValid(startId, endId, editField.Text, markedText)))
                {
                    // Returning false keeps the dialog open so the text can be corrected.
                    return false;
                }

                // Anything but the class-and-trainer button counts as private, including no button
                // checked for a new note.
                var rights = radioGroup.CheckedRadioButtonId == Resource.Id.noteDialog_classAndTrainerRadio ? ReaderViewModel.AnnotationPrivacy.Public : ReaderViewModel.AnnotationPrivacy.Private;
                // The dialog closes right away without waiting for the save.
                this.ViewModel.ActionTrigger.FireAndForget(() => save(editField.Text, (int)rights), "Saving a note");
                return true;
            });
            if (delete != null)
            {
                view.FindViewById(Resource.Id.viewAndEditNote_trashCan).Click += (sender, e) =>
                {
                    // Dismissed first, then the delete is handed to the ActionTrigger.
                    dialog.Dismiss();
                    this.ViewModel.ActionTrigger.FireAndForget(delete, "Deleting a note");
                };
            }
        }

        /// <summary>
        /// Shows a book image tapped in the page, read as the web view client serves it to the page; nothing if it serves none.
        /// </summary>
        private void HandleShowImage(string bookId, string version, string imageName)
        {
            var served = this.client.ShouldInterceptRequest(this.webView, "galnevo:///" + bookId + "/" + version + "/" + imageName);
            if (served == null)
            {
                return;
            }

            var view = this.LayoutInflater.Inflate(Resource.Layout.BookImageShowDialog, null);
            // Copied into memory because DecodeByteArray needs a byte array; both streams are
            // disposed afterwards.
            using (var image = served.Data)
            using (var bytes = new MemoryStream())
            {
                image.CopyTo(bytes);
                view.FindViewById<ImageView>(Resource.Id.bookImageView).SetImageBitmap(BitmapFactory.DecodeByteArray(bytes.ToArray(), 0, (int)bytes.Length));
            }

            // The empty handler is enough, because the negative button dismisses the dialog on its
            // own.
            new AlertDialog.Builder(this).SetView(view).SetNegativeButton(Resource.String.Annotation_Close_Text, (sender, e) => { }).Show();
        }

        private void ShowBookmarkDialog()
        {
            var view = this.LayoutInflater.Inflate(Resource.Layout.BookmarkDialog, null);
            this.ShowDialog(Resource.String.AppReaderPage_AddBookmark_Text, view, Resource.String.AppReaderPage_SaveBookmark_Text, () =>
            {
                var text = view.FindViewById<EditText>(Resource.Id.bookmarkDialog_descriptionInput).Text;
                // A refused description keeps the dialog open.
                if (!this.IsValid(this.ViewModel.IsBookmarkValid(text)))
                {
                    return false;
                }

                this.ViewModel.ActionTrigger.FireAndForget(() => this.ViewModel.AddBookmarkAsync(text), "Adding a bookmark");
                return true;
            });
        }

        /// <summary>
        /// The font and size lists follow the order of <see cref="FontFamily"/> and
        /// <see cref="FontSize"/> (which starts at 1).
        /// </summary>
        private void ShowDisplaySettingsDialog()
        {
            var view = this.LayoutInflater.Inflate(Resource.Layout.DisplaySettingsDialog, null);
            var settings = this.ViewModel.LocalUserSettings;
            var fonts = this.ShowChoices(view, Resource.Id.displaySettingsDialog_fontSelection, Resource.Array.displaySettingsFontFamilyItems, (int)settings.SelectedFontFamily);
            // Example: a stored font size of 1 selects list entry 0, and choosing entry 2 below
            // gives font size 3. The font family needs no shift.
            var sizes = this.ShowChoices(view, Resource.Id.displaySettingsDialog_sizeSelection, Resource.Array.displaySettingsFontSizeItems, (int)settings.SelectedFontSize - 1);
            this.ShowDialog(Resource.String.AppReadingSettings_Title_Text, view, Resource.String.AppReaderPage_Apply_Text, () =>
            {
                var fontFamily = (FontFamily)fonts.SelectedItemPosition;
                var fontSize = (FontSize)(sizes.SelectedItemPosition + 1);
                this.ViewModel.ActionTrigger.FireAndForget(
                    async () =>
                    {
                        // Saved first, then applied to the page, one after the other.
                        await this.ViewModel.SafeDisplaySettingsAsync(fontFamily, fontSize);
                        await this.ViewModel.ReaderToJsBridge.ApplyDisplaySettings(fontFamily, fontSize);
                    },
                    "Applying the display settings");
                return true;
            });
        }

        private Spinner ShowChoices(View dialog, int spinnerId, int items, int selected)
        {
            var spinner = dialog.FindViewById<Spinner>(spinnerId);
            spinner.Adapter = new ArrayAdapter<string>(this, global::Android.Resource.Layout.SimpleSpinnerItem, Resources.GetStringArray(items));
            // Selected only after the adapter is set, so the index refers to the loaded entries.
            spinner.SetSelection(selected);
            return spinner;
        }

        /// <summary>
        /// The example is the position the reader is at; input that is not a position is refused.
        /// </summary>
        private void ShowGoToPositionDialog()
        {
            var view = this.LayoutInflater.Inflate(Resource.Layout.GoToPositionDialog, null);
            view.FindViewById<TextView>(Resource.Id.goToPositionDialog_example).Text = this.ViewModel.ReadingPosition.ToString();
            this.ShowDialog(Resource.String.AppReaderPage_GoToPosition_Text, view, Resource.String.AppReaderPage_GoToPosition_Text, () =>
            {
                // Example: "42" goes to position 42, while "12a", "-3" or an empty field show the
                // toast and leave the dialog open.
                if (!int.TryParse(view.FindViewById<EditText>(Resource.Id.goToPositionDialog_positionCodeInput).Text, out var position) || position < 0)
                {
                    Toast.MakeText(this, GetString(Resource.String.AppError_NoValidPosition_Text), ToastLength.Long).Show();
                    return false;
                }

                this.ViewModel.ActionTrigger.FireAndForget(() => this.ViewModel.GoTo(position), "Going to a position");
                return true;
            });
        }

        /// <summary>
        /// Shows a dialog with a cancel button and, unless confirm is 0, a confirm button that
        /// closes it only when confirmed returns true (so refused input can be corrected).
        /// </summary>
        private AlertDialog ShowDialog(int title, View view, int confirm, Func<bool> confirmed)
        {
            var builder = new AlertDialog.Builder(this).SetTitle(title).SetView(view);
            if (confirm != 0)
            {
                // The empty handler only creates the button. Its Click is replaced after Show, so
                // the dialog no longer closes by itself when the button is pressed.
                builder.SetPositiveButton(confirm, (sender, e) => { });
                builder.SetNegativeButton(Resource.String.Annotation_Cancel_Text, (sender, e) => { });
            }
            else
            {
                builder.SetNegativeButton(Resource.String.Annotation_Close_Text, (sender, e) => { });
            }

            // Shown before GetButton, which has no button to return before that.
            var dialog = builder.Show();
            if (confirm != 0)
            {
                dialog.GetButton((int)DialogButtonType.Positive).Click += (sender, e) =>
                {
                    if (confirmed())
                    {
                        dialog.Dismiss();
                    }
                };
            }

            return dialog;
        }

        /// <summary>
        /// A refused input shows the validator's message.
        /// </summary>
        private bool IsValid(ValidationResult result)
        {
            if (!result.IsValid)
            {
                // The message comes from the validation result, so each validator sets its own
                // text.
                Toast.MakeText(this, result.Message, ToastLength.Long).Show();
            }

            return result.IsValid;
        }

        /// <summary>
        /// Serves the book's images (ReaderWebViewClient) and hands the page's navigations to
        /// <see cref="HandleLink"/>.
        /// </summary>
        private class ReaderLinkClient : ReaderWebViewClient
        {
            private readonly ReaderActivity activity;

            public ReaderLinkClient(ReaderActivity activity)
            {
                this.activity = activity;
            }

            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                // HandleLink goes first; the base client decides only on URLs the activity did not
                // take.
                return this.activity.HandleLink(url) || base.ShouldOverrideUrlLoading(view, url);
            }
        }
    }
}
