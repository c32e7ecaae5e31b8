namespace Zenrizo.BRAVITOR.Clients.Infrastructure
{
    using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
    using Zenrizo.BRAVITOR.Common.Core.BookContent;
    using System;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;

    /// <summary>
    /// Iso--Html document wrapper
    /// It is supposed to be like a mock of HTML document
    /// The algorithms could be optimized,
    /// but in this case it's not needed and also we have a very limited amount of time
    /// </summary>
    public class ClientReaderHtmlDocumentWrapper : IClientReaderHtmlDocumentWrapper
    {
        /// <summary>
        /// Html document. It is supposed to contain the structured and formated data for our book/pre-proofing
        /// </summary>
        private string htmlDoc;

        /// <inheritdoc />
        public void LoadHtmlDocument(string htmlDocument)
        {
            // loads the html data 
            // this document does offer an API for the client
            this.htmlDoc = htmlDocument;
        }

        /// <inheritdoc />
        public void AddStringContent(string content, DomPosition position)
        {
            // The content is inserted verbatim, with no wrapping element.
            this.InsertNodeIntoDocument(content, position);
        }

        /// <inheritdoc />
        public void AddScriptElement(string content, DomPosition position)
        {
            this.CreateAndAddNode("script", "text/javascript", content, null, position);
        }

        /// <inheritdoc />
        public void AddCssElement(string css, DomPosition position)
        {
            this.CreateAndAddNode("style", "text/css", css, null, position);
        }

        /// <inheritdoc />
        public string GetDocumentAsString()
        {
            return this.htmlDoc;
        }

        /// <inheritdoc />
        public async Task<string> GetPlainInnerTextFromDocument()
        {
            // Strips anything between angle brackets, so the text of script and style blocks stays
            // in the result. Entities are not decoded either.
            string result = await Task.Run(() => Regex.Replace(this.htmlDoc, "<[^>]*>", string.Empty));

            return result;
        }

        /// <inheritdoc />
        public async Task RedirectImageReferences(string basePath, string[] subDirs = null)
        {
            await Task.Run(() =>
            {
                // The replacement runs once per img tag that has a quoted src attribute. Tags
                // without one stay as they are.
                this.htmlDoc = Regex.Replace(this.htmlDoc, @"(?i)<img\b[^>]*[\s]src=['|""](?<url>.*?)['|""][^>]*>", match => this.ConvertSrcPath(match, basePath, subDirs));
            });
        }

        private string ConvertSrcPath(Match input, string basePath, string[] subDirs)
        {
            string originalSrc = input.Groups["url"].Value;

            // An empty src is left untouched rather than redirected to a bare folder path.
            if (string.IsNullOrEmpty(originalSrc))
            {
                return input.Value;
            }

            string srcName = "/" + originalSrc;

            if (originalSrc.Contains("/"))
            {
                // Only the part from the last slash onward is kept, and it keeps that slash, so
                // "images/a.png" becomes "/a.png". The format below therefore adds no separator
                // between the sub directory and the file name.
                srcName = originalSrc.Substring(originalSrc.LastIndexOf('/'));
            }

            var subDir = subDirs != null ? string.Join("/", subDirs) : string.Empty;

            // With basePath "local", subDirs {"book", "img"} and src "x/a.png" this gives
            // "local/book/img/a.png". With subDirs null it gives "local//a.png".
            string path = string.Format("{0}/{1}{2}", basePath, subDir, srcName);

            // Rewrites the src attribute only inside the matched img tag, and always writes it
            // back with double quotes.
            return Regex.Replace(input.Value, @"[\s]src=['|""](?<url>.*?)['|""]", string.Format(" src=\"{0}\"", path));
        }

        /// <summary>
        /// This method is supposed to be like an API
        /// It constructs a complete valid HTML element and passes it to the internal document
        /// </summary>
        /// <param name="elementName">Element's name</param>
        /// <param name="type">Element's type. Not required </param>
        /// <param name="content">Element's content</param>
        /// <param name="id">Element's id. Not required</param>
        private void CreateAndAddNode(string elementName, string type, string content, string id, DomPosition position)
        {
            // the string content of the element
            string typeStr = string.Empty;
            string idStr = string.Empty;
            string contentStr = string.Empty;

            // if we have a type, or an id
            // format the proper string format
            if (!string.IsNullOrEmpty(type))
            {
                typeStr = string.Format(" type=\"{0}\"", type);
            }

            if (!string.IsNullOrEmpty(id))
            {
                typeStr = string.Format(" id=\"{0}\"", id);
            }

            // add the content even if it's empty
            if (!string.IsNullOrEmpty(content))
            {
                contentStr = content;
            }
            
            // this is an aggregated result
            // in this version we don't have any attributes 
            // but it can be easy to implement with dictionaries
            // or somehow else, even for all attributes on one element
            string htmlElement = string.Format(
                @"<{0}{1}{2}>{3}</{0}>", 
                elementName, 
                typeStr, 
                idStr,
                contentStr);

            // The element and its content are built by plain string formatting, so the content is
            // not escaped.
            this.InsertNodeIntoDocument(htmlElement, position);
        }

        /// <summary>
        /// Insert sa node into the document
        /// </summary>
        /// <param name="node">The is the node that has to be inserted</param>
        /// <param name="position">Position of the node relatively to the body/head element</param>
        private void InsertNodeIntoDocument(string node, DomPosition position)
        {
            switch (position)
            {
                case DomPosition.Head:
                    // Insertion happens wherever a matching tag is found, including every
                    // occurrence when the document has several.
                    this.htmlDoc = this.AppendChild(this.htmlDoc, "head", node);
                        break;
                case DomPosition.BodyTop:
                    this.htmlDoc = this.PrependChild(this.htmlDoc, "body", node);
                        break;
                case DomPosition.BodyBottom:
                    this.htmlDoc = this.AppendChild(this.htmlDoc, "body", node);
                        break;
                default:
                    // Only the three handled positions are accepted. Any other DomPosition value
                    // throws.
                    throw new ArgumentOutOfRangeException("position");
            }
        }

        /// <summary>
        /// Appends the child to the element specified.
        /// .</summary>
        /// <param name="input">The input HTML string.</param>
        /// <param name="tag">The tag specified.</param>
        /// <param name="node">The node to add.</param>
        /// <returns>A string containing the HTML with the new element added.</returns>
        private string AppendChild(string input, string tag, string node)
        {
            string match = string.Format("(?i)</{0}>", tag);

            var matches = Regex.Matches(input, match);

            // With no matching tag the document is returned unchanged, so the insert is silently
            // dropped.
            if (matches.Count == 0)
            {
                return input;
            }

            StringBuilder processed = new StringBuilder(input);

            // The matches were found on the original input. Processing them in ascending order
            // means each insert shifts the later indexes, so with more than one match every insert
            // after the first lands before its intended point.
            foreach (Match item in matches)
            {
                if (!this.IsCommentLine(input, item.Index))
                {
                    // Inserting at the match index puts the node just before the closing tag,
                    // making it the last child.
                    processed.Insert(item.Index, node);
                }
            }

            return processed.ToString();
        }

        /// <summary>
        /// Prepends the child to the element specified.
        /// </summary>
        /// <param name="input">The input HTML string.</param>
        /// <param name="tag">The tag specified.</param>
        /// <param name="node">The node to add.</param>
        /// <returns>A string containing the HTML with the new element added.</returns>
        private string PrependChild(string input, string tag, string node)
        {
            string match = string.Format(@"(?i)<{0}\b[^>]*>", tag);

            MatchCollection matches = Regex.Matches(input, match);

            if (matches.Count == 0)
            {
                return input;
            }

            StringBuilder processed = new StringBuilder(input);

            foreach (Match item in matches)
            {
                if (!this.IsCommentLine(input, item.Index))
                {
                    // Inserting after the full opening tag, attributes included, makes the node
                    // the first child.
                    processed.Insert(item.Index + item.Length, node);
                }
            }

            return processed.ToString();
        }

        private bool IsCommentLine(string input, int index)
        {
            // If no newline or no "//" is found, LastIndexOf returns -1. A "//" found anywhere on
            // the current line before the index then wins.
            int lastEndLineIndex = input.LastIndexOf('\n', index);
            int singleCommentLineStart = input.LastIndexOf("//", index);

            // A "//" that follows a colon belongs to a URL scheme and is skipped.
            while (singleCommentLineStart > 0 && input[singleCommentLineStart - 1] == ':')
            {
                singleCommentLineStart = input.LastIndexOf("//", singleCommentLineStart - 1);
            }

            return singleCommentLineStart > lastEndLineIndex;
        }
    }
}
