/*
 * Turns annotations, chapters, bookmarks and search results into a two-level list for an
 * expandable view, where each parent holds a title and a list of ExpandableListChildItem rows. The
 * annotation, bookmark and search conversions walk their input once. For each entry they look for
 * a parent whose Title equals the entry's chapter title, then add a child there or start a new
 * parent, so parents keep the order in which chapters first appear. Subtitles and chapter titles
 * come from delegates the caller supplies. Every conversion ends with
 * AddNoContentElementIfNecessary, so empty input yields one placeholder parent.
 */
using System;
using System.Net;
using System.Collections.Generic;

using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserContent;
using Zenrizo.BRAVITOR.Clients.Core.UI;
using Zenrizo.BRAVITOR.Common.Core.Search.Models;

using Galnevo.PCL.Interfaces;

namespace Galnevo.PCL.Infrastructure
{
    /// <summary>
    /// Grouping compares Title strings exactly, so two chapters that share a title end up under one
    /// parent.
    /// </summary>
    public class ExpandableListParentItem
    {
        /// <summary>
        /// Maps a chapter number to the title that the bookmark and search conversions group and
        /// label parents by.
        /// </summary>
        public delegate string GetTitleForChapter(int chapternumber);

        public delegate string DateTranslate(DateTime key);

        /// <summary>
        /// Returns localized text for a resource key, used for subtitle patterns and type wording.
        /// </summary>
        public delegate string TextTranslate(string key);

        public ExpandableListParentItem(string title, List<ExpandableListChildItem> readerListItems)
        {
            this.Title = title;
            this.ReaderListItems = readerListItems;
        }

        /// <summary>
        /// AddNoContentElementIfNecessary sets this on the parent it adds for an empty result; that
        /// parent has an empty child list.
        /// </summary>
        public bool IsEmptyPlaceholder { get; set; }

        public List<ExpandableListChildItem> ReaderListItems { get; set; }

        public string Title { get; set; }

        #region Methods

        /// <summary>
        /// Groups annotations by ChapterTitle in the order chapters first appear. For example,
        /// annotations in chapters A, B, A give parent A with two children and parent B with one.
        /// Each child gets the annotation Id, the decoded truncated and full text, the generated
        /// subtitle, StartId as a string, ChapterNumber and AuthorType.
        /// </summary>
        public static List<ExpandableListParentItem> ConvertToReaderParentItems(List<AnnotationJavaScriptDTO> annotations, TextTranslate textTranslate, DateTranslate dateTranslate)
        {
            List <ExpandableListParentItem> readerParentItems = new List<ExpandableListParentItem>();

            List<AnnotationJavaScriptDTO> annotationCopy = new List<AnnotationJavaScriptDTO>(annotations);
            foreach (AnnotationJavaScriptDTO annotation in annotationCopy)
            {
                bool addedToExistingListItem = false;

                // The subtitle and decoded texts are computed once, before the parent search,
                // because either branch below needs them.
                string subtitle = GenerateAnnotationSubtitle(annotation, textTranslate,dateTranslate);

                // Annotation text arrives HTML-encoded, for example "&amp;" becomes "&".
                string decodedText = WebUtility.HtmlDecode(annotation.Text);
                string decodedTextTruncated = WebUtility.HtmlDecode(annotation.MarkedTextTruncated);

                foreach (ExpandableListParentItem readerParentItem in readerParentItems)
                {
                    
                    string title = annotation.ChapterTitle;

                    // This is a linear scan of the parents built so far, so the work grows with
                    // the number of annotations times the number of distinct chapters.
                    if (readerParentItem.Title == title)
                    {
                        addedToExistingListItem = true;
                        readerParentItem.ReaderListItems.Add(new ExpandableListChildItem(annotation.Id, decodedTextTruncated, decodedText, subtitle, annotation.StartId.ToString(), annotation.ChapterNumber, annotation.AuthorType));
                        break;
                    }
                }

                // When no parent matched, a new parent is appended with this annotation as its
                // only child, which keeps first-seen chapter order.
                if (!addedToExistingListItem)
                {
                    List<ExpandableListChildItem> readerListItems = new List<ExpandableListChildItem> { new ExpandableListChildItem(annotation.Id, decodedTextTruncated, decodedText, subtitle, annotation.StartId.ToString(),annotation.ChapterNumber, annotation.AuthorType) };
                    ExpandableListParentItem readerParentItem = new ExpandableListParentItem(annotation.ChapterTitle,readerListItems);
                    readerParentItems.Add(readerParentItem);
                }
            }

            AddNoContentElementIfNecessary(readerParentItems);

            return readerParentItems;
        }

        /// <summary>
        /// Fills the translated pattern's {type}, {time} and {author} placeholders; if the pattern
        /// lacks a placeholder, Replace leaves it unchanged. Rights 0 selects private wording and
        /// any other value selects public wording. AnnotationType "highlight" selects highlight
        /// wording and anything else selects note wording, so Rights 2 with type "note" uses
        /// Annotation_PublicNote_Text.
        /// </summary>
        public static string GenerateAnnotationSubtitle(AnnotationJavaScriptDTO annotation,TextTranslate textTranslate, DateTranslate dateTranslate)
	    {
            string subtitleString = textTranslate("BookDetails_AnnotationCreatedPattern_Text");

	        string typeString;
            if(annotation.Rights == 0)
                typeString = textTranslate(annotation.AnnotationType == "highlight" ? "Annotation_PrivateHighlight_Text" : "Annotation_PrivateNote_Text");
            else
                typeString = textTranslate(annotation.AnnotationType == "highlight" ? "Annotation_PublicHighlight_Text" : "Annotation_PublicNote_Text");


            subtitleString = subtitleString.Replace("{type}", typeString);
	        subtitleString = subtitleString.Replace("{time}", dateTranslate(annotation.Modified));
	        // The author is FirstName, a space, then LastName; C# concatenation treats a null name
	        // as empty, so the space remains.
	        subtitleString = subtitleString.Replace("{author}",annotation.FirstName + " " + annotation.LastName);

	        return subtitleString;
	    }

        /// <summary>
        /// Builds one parent per chapter in input order, without grouping by title, and each
        /// subchapter becomes a child. A child gets an empty Guid and empty second text and
        /// subtitle, its NavigationHash where the other conversions pass StartId, the parent
        /// chapter's number, and -1 where annotations pass AuthorType.
        /// </summary>
        public static List<ExpandableListParentItem> ConvertToReaderParentItems(List<Chapter> chapters)
        {
            List<ExpandableListParentItem> readerParentItems = new List<ExpandableListParentItem>();
            
            foreach (Chapter chapter in chapters)
            {
                List<ExpandableListChildItem> readerListItems = new List<ExpandableListChildItem>();

                foreach(Chapter subchapter in chapter.SubChapters)
                {
                    readerListItems.Add(new ExpandableListChildItem(Guid.Empty, subchapter.Title, String.Empty, String.Empty, subchapter.NavigationHash, chapter.ChapterNumber, -1));
                }

                ExpandableListParentItem readerParentItem = new ExpandableListParentItem(chapter.Title, readerListItems);
                readerParentItems.Add(readerParentItem);
            }

            AddNoContentElementIfNecessary(readerParentItems);

            return readerParentItems;
        }

        /// <summary>
        /// Groups bookmarks by the title getTitleForChapter returns for each ChapterNumber. The
        /// delegate is called once for every existing parent during the search, and once more when
        /// a new parent is created.
        /// </summary>
        public static List<ExpandableListParentItem> ConvertToReaderParentItems(List<Bookmark> bookmarks, GetTitleForChapter getTitleForChapter, TextTranslate textTranslate)
        {
            List<ExpandableListParentItem> readerParentItems = new List<ExpandableListParentItem>();

            List<Bookmark> bookmarkCopy = new List<Bookmark>(bookmarks);

            foreach (Bookmark bookmark in bookmarkCopy)
            {
                bool addedToExistingListItem = false;

                string subtitle;

                foreach (ExpandableListParentItem readerParentItem in readerParentItems)
                {
                    if (readerParentItem.Title == getTitleForChapter(bookmark.ChapterNumber))
                    {
                        // The subtitle is the translated JavaScript_Added_Text, a space, and
                        // Created in its default string form.
                        subtitle = textTranslate("JavaScript_Added_Text") + " " + bookmark.Created;
                        addedToExistingListItem = true;
                        // Bookmark children carry an empty second text and 0 in the last position.
                        readerParentItem.ReaderListItems.Add(new ExpandableListChildItem(bookmark.Id, bookmark.Text, string.Empty, subtitle, bookmark.StartId.ToString(), bookmark.ChapterNumber, 0));
                        break;
                    }
                }

                if (!addedToExistingListItem)
                {
                    subtitle = textTranslate("JavaScript_Added_Text") + " " + bookmark.Created;
                    List<ExpandableListChildItem> readerListItems = new List<ExpandableListChildItem> { new ExpandableListChildItem(bookmark.Id, bookmark.Text, string.Empty, subtitle ,bookmark.StartId.ToString(), bookmark.ChapterNumber, 0) };
                    ExpandableListParentItem readerParentItem = new ExpandableListParentItem(getTitleForChapter(bookmark.ChapterNumber), readerListItems);
                    readerParentItems.Add(readerParentItem);
                }
            }

            AddNoContentElementIfNecessary(readerParentItems);

            return readerParentItems;
        }

        /// <summary>
        /// Builds each child's text from the result's ResultText parts. One part is used as it is,
        /// and two parts become part0 + start tag + part1 + end tag. Any other length takes the
        /// three-part form part0 + start + part1 + end + part2, so "the ", "cat", " sat" with tags
        /// &lt;b&gt; and &lt;/b&gt; give "the &lt;b&gt;cat&lt;/b&gt; sat". The subtitle is
        /// Annotation.Created in its default string form.
        /// </summary>
        public static List<ExpandableListParentItem> ConvertToReaderParentItemsNotes(IEnumerable<AnnotationSearchResult> searchResults, GetTitleForChapter getTitleForChapter, string markedStartTag, string markedEndTag)
        {
            List<ExpandableListParentItem> readerParentItems = new List<ExpandableListParentItem>();

            foreach (AnnotationSearchResult searchResult in searchResults)
            {
                bool addedToExistingListItem = false;

                string searchResultString;

                foreach (ExpandableListParentItem readerParentItem in readerParentItems)
                {
                    if (readerParentItem.Title == getTitleForChapter(searchResult.ChapterNumber))
                    {
                        addedToExistingListItem = true;

                        // The same three-way choice on ResultText.Length appears again for new
                        // parents below, so a change to one branch must also be made to the other.
                        if (searchResult.ResultText.Length == 1)
                        {
                            readerParentItem.ReaderListItems.Add(new ExpandableListChildItem(searchResult.Annotation.Id, searchResult.ResultText[0].Text, String.Empty, searchResult.Annotation.Created.ToString(), searchResult.Annotation.StartId.ToString(), searchResult.ChapterNumber, 0));
                        }
                        else
                        {
                            if (searchResult.ResultText.Length == 2)
                            {
                                searchResultString = searchResult.ResultText[0].Text + markedStartTag + searchResult.ResultText[1].Text + markedEndTag;
                                readerParentItem.ReaderListItems.Add(new ExpandableListChildItem(searchResult.Annotation.Id, searchResultString, String.Empty, searchResult.Annotation.Created.ToString(), searchResult.Annotation.StartId.ToString(), searchResult.ChapterNumber, 0));
                            }
                            else
                            {
                                searchResultString = searchResult.ResultText[0].Text + markedStartTag + searchResult.ResultText[1].Text + markedEndTag + searchResult.ResultText[2].Text;
                                readerParentItem.ReaderListItems.Add(new ExpandableListChildItem(searchResult.Annotation.Id, searchResultString, String.Empty, searchResult.Annotation.Created.ToString(), searchResult.Annotation.StartId.ToString(), searchResult.ChapterNumber, 0));
                            }
                        }
                        break;
                    }
                }

                // The first result of a chapter starts its parent, and that child is built the
                // same way as in the matching branch above.
                if (!addedToExistingListItem)
                {
                    List<ExpandableListChildItem> readerListItems = new List<ExpandableListChildItem>();

                    if (searchResult.ResultText.Length == 1)
                    {
                        readerListItems.Add(new ExpandableListChildItem(searchResult.Annotation.Id, searchResult.ResultText[0].Text, String.Empty, searchResult.Annotation.Created.ToString(), searchResult.Annotation.StartId.ToString(), searchResult.ChapterNumber, 0));
                    }
                    else
                    {
                        if (searchResult.ResultText.Length == 2)
                        {
                            searchResultString = searchResult.ResultText[0].Text + markedStartTag + searchResult.ResultText[1].Text + markedEndTag;
                            readerListItems.Add(new ExpandableListChildItem(searchResult.Annotation.Id, searchResultString, String.Empty, searchResult.Annotation.Created.ToString(), searchResult.Annotation.StartId.ToString(), searchResult.ChapterNumber, 0));
                        }
                        else
                        {
                            searchResultString = searchResult.ResultText[0].Text + markedStartTag + searchResult.ResultText[1].Text + markedEndTag + searchResult.ResultText[2].Text;
                            readerListItems.Add(new ExpandableListChildItem(searchResult.Annotation.Id, searchResultString, String.Empty, searchResult.Annotation.Created.ToString(), searchResult.Annotation.StartId.ToString(), searchResult.ChapterNumber, 0));
                        }
                    }
                    readerParentItems.Add(new ExpandableListParentItem(getTitleForChapter(searchResult.ChapterNumber), readerListItems));
                }
            }

            AddNoContentElementIfNecessary(readerParentItems);

            return readerParentItems;
        }

        /// <summary>
        /// Wraps each part flagged IsPartOfSearchQuery in the tags, so any number of parts works:
        /// plain "a " followed by query "b" gives "a " + start + "b" + end. Parents are found with
        /// List.Find on the title, which gives the same first-seen order as the other conversions.
        /// </summary>
        public static List<ExpandableListParentItem> ConvertToReaderParentItems(IEnumerable<SearchResult> searchResults, GetTitleForChapter getTitleForChapter, string markedStartTag, string markedEndTag)
        {
            List<ExpandableListParentItem> readerParentItems = new List<ExpandableListParentItem>();

            foreach (SearchResult searchResult in searchResults)
            {
                string searchResultString = String.Empty;

                foreach (ResultTextPart resultTextPart in searchResult.ResultText)
                {
                    if (resultTextPart.IsPartOfSearchQuery)
                        searchResultString += markedStartTag;

                    searchResultString += resultTextPart.Text;

                    if (resultTextPart.IsPartOfSearchQuery)
                        searchResultString += markedEndTag;
                }

                string chapterTitle = getTitleForChapter(searchResult.ChapterNumber);

                ExpandableListParentItem item = readerParentItems.Find(parentItem => parentItem.Title == chapterTitle);

                if (item == null)
                {
                    item = new ExpandableListParentItem(chapterTitle, new List<ExpandableListChildItem>());
                    readerParentItems.Add(item);
                }

                // The first entry of MarkedLocations becomes the child's location string, so each
                // result needs at least one marked location.
                item.ReaderListItems.Add(new ExpandableListChildItem(Guid.Empty, searchResultString, String.Empty, String.Empty, searchResult.MarkedLocations[0].ToString(), searchResult.ChapterNumber, 0));
            }

            AddNoContentElementIfNecessary(readerParentItems);

            return readerParentItems;
        }

        /// <summary>
        /// Adds a parent only when the list is empty, and leaves a non-empty list untouched. The
        /// new parent is titled with the localized no-content message and flagged
        /// IsEmptyPlaceholder. Resolving the localization provider needs the ServiceLocator
        /// container to be configured before any conversion runs.
        /// </summary>
        private static void AddNoContentElementIfNecessary(List<ExpandableListParentItem> readerParentItems)
        {
            if (readerParentItems.Count != 0)
                return;

            string chapterTitle =
                ServiceLocator.Container.GetInstance<IXamarinLocalizationProvider>().GetLocalizedTextByName("ErrorMessages_SidePanel_NoContent_Text");


            var readerParentItem = new ExpandableListParentItem(chapterTitle, new List<ExpandableListChildItem>()) { IsEmptyPlaceholder = true };

            readerParentItems.Add(readerParentItem);
        }

        #endregion
    }
}
