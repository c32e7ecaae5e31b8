/*
 * Builds the HTML shown for one book chapter. It fetches the raw chapter HTML and loads it into
 * the injected document wrapper, adds the book CSS to the head, then adds scripts, localized
 * annotation templates and translation JSON at the body bottom. It rewrites image references to an
 * absolute server path built from the current book's id and version, then reads the finished
 * document back as a string. The wrapper is a single shared instance, so every step must run after
 * LoadHtmlDocument and before GetDocumentAsString. The whole pass is timed by the profiler under
 * "chapter loading".
 */
using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.Helpers;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.UI;
using Zenrizo.BRAVITOR.Clients.Infrastructure.Localization;
using Zenrizo.BRAVITOR.Common.Core.BookContent;
using Zenrizo.BRAVITOR.Common.Core.PrettyDateTime;
using Zenrizo.BRAVITOR.Common.Core.InteractiveAssessmentTranslations;
using Zenrizo.Localization.Portable.Core;

namespace Zenrizo.BRAVITOR.Clients.Infrastructure
{
    public class LocalizedBookContentProvider : ILocalizedBookContentProvider
    {
        readonly IBookContentProvider bookContentProvider;
        readonly IBookResourceProvider bookResourceProvider;
        readonly IClientReaderHtmlDocumentWrapper documentWrapper;
        readonly IImageHttpServerConfig imageHttpServerConfig;
        readonly ILocalizationProvider localizationProvider;
        readonly IPrettyTimeTranslationsProvider prettyTimeTranslationsProvider;
        readonly IInteractiveAssessmentTranslationProvider interactiveAssessmentTranslationProvider;
        readonly IProfiler profiler;

        /// <summary>
        /// Invoked on every preparation rather than read once in the constructor, so each chapter
        /// uses whatever book the user context holds at that moment.
        /// </summary>
        readonly Func<UserContext> userContextFactory;

        public LocalizedBookContentProvider(IClientReaderHtmlDocumentWrapper documentWrapper, IBookContentProvider bookContentProvider,
                                            IBookResourceProvider bookResourceProvider, ILocalizationProvider localizationProvider,
                                            IImageHttpServerConfig imageHttpServerConfig, IPrettyTimeTranslationsProvider prettyTimeTranslationsProvider,
                                            Func<UserContext> userContextFactory, IProfiler profiler,IInteractiveAssessmentTranslationProvider interactiveAssessmentTranslationProvider)
        {
            this.documentWrapper = documentWrapper;
            this.bookContentProvider = bookContentProvider;
            this.bookResourceProvider = bookResourceProvider;
            this.localizationProvider = localizationProvider;
            this.imageHttpServerConfig = imageHttpServerConfig;
            this.prettyTimeTranslationsProvider = prettyTimeTranslationsProvider;
            this.userContextFactory = userContextFactory;
            this.profiler = profiler;
            this.interactiveAssessmentTranslationProvider = interactiveAssessmentTranslationProvider;
        }

        /// <summary>
        /// MeasureAndLogAsync takes a delegate with no result, so the lambda writes the prepared
        /// HTML into a captured local that is returned once the measured work has been awaited.
        /// </summary>
        public async Task<string> GetChapterHtmlForDisplayAsync(int chapterNumber, int defaultAnnotationRight)
        {
            // Remains null unless the measured lambda reaches its second assignment.
            string styledHtml = null;
            await profiler.MeasureAndLogAsync("chapter loading", async () =>
            {
                var htmlForChapter = await bookContentProvider.GetHtmlForChapterAsync(chapterNumber);
                styledHtml = await PrepareHtmlForDisplayAddScriptsAndStylesAsync(htmlForChapter, defaultAnnotationRight);
            });

            return styledHtml;
        }

        /// <summary>
        /// Each resource is fetched, filled with values where needed, and added to the loaded
        /// document in this sequence; the image redirection runs last, just before serialization.
        /// </summary>
        private async Task<string> PrepareHtmlForDisplayAddScriptsAndStylesAsync(string htmlContent, int defaultAnnotationRight)
        {
            var userContext = userContextFactory();
            // Checked before touching the wrapper, because the book id and version are needed
            // later for image paths; without a complete context the call throws and no document is
            // loaded.
            if (!userContext.IsComplete)
            {
                throw new System.Exception("Cannot get Chapter content, when no book is loaded");
            }

            // Replaces whatever document the wrapper held from an earlier chapter; every following
            // Add call and the final read act on this document.
            documentWrapper.LoadHtmlDocument(htmlContent);

            documentWrapper.AddCssElement(await bookResourceProvider.GetCssAsync(), DomPosition.Head);

            documentWrapper.AddScriptElement(await bookResourceProvider.GetJavaScriptAsync(), DomPosition.BodyBottom);
            string javascriptContent = await bookResourceProvider.GetJavascriptContentAsync();
            // String.Replace swaps every occurrence and leaves the text as it was if the
            // placeholder is missing; for example, defaultAnnotationRight 3 turns each
            // <%DefaulAnnotationRights%> into 3.
            javascriptContent = javascriptContent.Replace("<%DefaulAnnotationRights%>", defaultAnnotationRight.ToString());

            documentWrapper.AddStringContent(javascriptContent, DomPosition.BodyBottom);

            string annotatorTemplate = await bookResourceProvider.GetAnnotatorTemplateAsync();
            // The placeholder-to-key pairs are fixed by these lines, not by matching names:
            // [Add_Highlight_Text] receives AddHighlightTooltip_Text, and [Expand_Highligh_Text]
            // receives ExpandHighlight_Text. A placeholder absent from the template is simply
            // skipped.
            annotatorTemplate = annotatorTemplate.Replace("[Highlight_Text]", localizationProvider.GetText(LocalizationKeys.JavaScript.Highlight_Text));
            annotatorTemplate = annotatorTemplate.Replace("[Note_Text]", localizationProvider.GetText(LocalizationKeys.JavaScript.Note_Text));
            annotatorTemplate = annotatorTemplate.Replace("[Add_Highlight_Text]", localizationProvider.GetText(LocalizationKeys.JavaScript.AddHighlightTooltip_Text));
            annotatorTemplate = annotatorTemplate.Replace("[Add_Note_Text]", localizationProvider.GetText(LocalizationKeys.JavaScript.AddNoteTooltip_Text));
            annotatorTemplate = annotatorTemplate.Replace("[Expand_Highligh_Text]", localizationProvider.GetText(LocalizationKeys.JavaScript.ExpandHighlight_Text));
            annotatorTemplate = annotatorTemplate.Replace("[Expand_Note_Text]", localizationProvider.GetText(LocalizationKeys.JavaScript.ExpandNote_Text));

            documentWrapper.AddStringContent(annotatorTemplate, DomPosition.BodyBottom);

            string displayAnnotationTemplate = await bookResourceProvider.GetDisplayAnnotationTemplateAsync();
            // Same pattern for the annotation display template; note that
            // [Appear_To_All_Users_Text] receives AppearCourseToAllUsers_Text and
            // [Public_Notes_Text] receives PublicNotes_Text.
            displayAnnotationTemplate = displayAnnotationTemplate.Replace("[Added_Text]", localizationProvider.GetText(LocalizationKeys.JavaScript.Added_Text));
            displayAnnotationTemplate = displayAnnotationTemplate.Replace("[By_Text]", localizationProvider.GetText(LocalizationKeys.JavaScript.By_Text));
            displayAnnotationTemplate = displayAnnotationTemplate.Replace("[JustNow_Text]", localizationProvider.GetText(LocalizationKeys.JavaScript.JustNow_Text));
            displayAnnotationTemplate = displayAnnotationTemplate.Replace("[Private_Text]", localizationProvider.GetText(LocalizationKeys.JavaScript.Private_Text));
            displayAnnotationTemplate = displayAnnotationTemplate.Replace("[Position_Text]", localizationProvider.GetText(LocalizationKeys.JavaScript.Position_Text));
            displayAnnotationTemplate = displayAnnotationTemplate.Replace("[Public_Text]", localizationProvider.GetText(LocalizationKeys.JavaScript.Public_Text));
            displayAnnotationTemplate = displayAnnotationTemplate.Replace("[Public_Notes_Text]", localizationProvider.GetText(LocalizationKeys.JavaScript.PublicNotes_Text));
            displayAnnotationTemplate = displayAnnotationTemplate.Replace("[Appear_To_All_Users_Text]", localizationProvider.GetText(LocalizationKeys.JavaScript.AppearCourseToAllUsers_Text));
            displayAnnotationTemplate = displayAnnotationTemplate.Replace("[Save_Text]", localizationProvider.GetText(LocalizationKeys.JavaScript.Save_Text));
            displayAnnotationTemplate = displayAnnotationTemplate.Replace("[Cancel_Text]", localizationProvider.GetText(LocalizationKeys.JavaScript.Cancel_Text));
            displayAnnotationTemplate = displayAnnotationTemplate.Replace("[Delete_Text]", localizationProvider.GetText(LocalizationKeys.JavaScript.Delete_Text));

            documentWrapper.AddStringContent(displayAnnotationTemplate, DomPosition.BodyBottom);

            // Both translation sets are returned synchronously as JSON and embedded as script
            // elements after the two templates.
            documentWrapper.AddScriptElement(prettyTimeTranslationsProvider.GetTranslationsAsJson(), DomPosition.BodyBottom);
            documentWrapper.AddScriptElement(interactiveAssessmentTranslationProvider.GetTranslationsAsJson(), DomPosition.BodyBottom);

            // Use the absolute URI, in order to ensure that the resources are searched in the correct directory.
            // Using the relative URI leads to a search in the local directory of the HTML document location and does not find the image references.
            await documentWrapper.RedirectImageReferences(imageHttpServerConfig.BasePath, new string[] { userContext.Book.Id.ToString(), userContext.Book.BookVersion.ToString() });

            // Read only after every addition and the awaited image redirection, so the returned
            // string includes all of them.
            var styledHtml = documentWrapper.GetDocumentAsString();

            return styledHtml;
        }
    }
}
