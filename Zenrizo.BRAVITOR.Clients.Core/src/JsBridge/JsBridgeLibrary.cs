/*
 * Names the JavaScript functions the client calls through the bridge, grouped by module. Each
 * property returns a freshly built JsModuleMethod, and JsBridgeFormatter turns it into call text.
 * Each method string must match the JavaScript function name exactly, including case.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.JsBridge
{
    public static class JsBridgeLibrary
    {
        /// <summary>
        /// Plain action-name strings, separate from the JsModuleMethod entries below. A constant's
        /// name does not always match its value: NotifyRightClickedAction holds
        /// "notifyContextMenuTriggered". Search by value when matching against JavaScript.
        /// </summary>
        public static class JavaScriptBridgeMethods
        {
            public const string AnnotationAddedAction = "addAnnotation";

            public const string AnnotationDeleteAction = "deleteAnnotation";

            public const string ExternalLinkClickedAction = "openExternalUrl";

            public const string NavigateToChapterRequestedAction = "navigateToChapter";

            public const string NotifyBookContainerClickedAction = "notifyBookContainerClicked";

            public const string NotifyHtmlContentLoadedAction = "notifyHtmlContentLoaded";

            public const string NotifyJavaScriptBridgeInitializedAction = "notifyJavaScriptBridgeInitialized";

            public const string NotifyPositionChangedAction = "notifyPositionChanged";

            public const string NotifyRightClickedAction = "notifyContextMenuTriggered";

            public const string NotifySelectedTextAction = "notifySelectedText";

            public const string BookImageClickedAction = "bookImageClicked";

            public const string AnnotationClickedAction = "annotationClicked";

            public const string LogMessageAction = "logMessage";
        }

        /// <summary>
        /// Bridge expression meant for JsBridgeFormatter's constructor. Generated calls then begin
        /// with bridge.fromClient.call(.
        /// </summary>
        public const string JavaScriptBridgeCallSignature = "bridge.fromClient";

        #region JS method definitions

        #region BookContent

        /// <summary>
        /// Functions in the bookContent module. Every getter builds a new JsModule and a new
        /// JsModuleMethod on each read. JsModuleMethod defines no equality of its own, so two reads
        /// of the same property do not compare equal by reference.
        /// </summary>
        public static class BookContent
        {
            public static JsModuleMethod ApplyAnnotationSettings
            {
                get
                {
                    // The module name comes from JsModule.BookContent's ToString, and the second
                    // argument becomes MethodName. Together they fill the first two quoted slots
                    // of the call string.
                    return JsModuleMethod.FromData(JsModule.BookContent, "applyAnnotationSettings");
                }
            }

            public static JsModuleMethod ApplySettings
            {
                get
                {
                    return JsModuleMethod.FromData(JsModule.BookContent, "applySettings");
                }
            }

            public static JsModuleMethod AttentionFocusByPositions
            {
                get
                {
                    return JsModuleMethod.FromData(JsModule.BookContent, "attentionFocusByPositions");
                }
            }

            public static JsModuleMethod AttentionFocusRemove
            {
                get
                {
                    return JsModuleMethod.FromData(JsModule.BookContent, "attentionFocusRemove");
                }
            }

			public static JsModuleMethod AttentionRemove
			{
				get
				{
                    return JsModuleMethod.FromData(JsModule.BookContent, "attentionRemove");
				}
			}

			public static JsModuleMethod AttentionToByPositions
			{
				get
				{
                    return JsModuleMethod.FromData(JsModule.BookContent, "attentionToByPositions");
				}
			}

			public static JsModuleMethod HandleInBookLink
			{
				get
				{
                    return JsModuleMethod.FromData(JsModule.BookContent, "handleInBookLink");
				}
			}

			public static JsModuleMethod ScrollTo
			{
				get
				{
                    return JsModuleMethod.FromData(JsModule.BookContent, "scrollTo");
				}
			}

			public static JsModuleMethod ScrollToElementByBravitorId
			{
				get
				{
                    return JsModuleMethod.FromData(JsModule.BookContent, "scrollToElementByBravitorId");
				}
			}

			public static JsModuleMethod SetCurrentChapter
			{
				get
				{
                    return JsModuleMethod.FromData(JsModule.BookContent, "setCurrentChapter");
				}
			}
        }

        #endregion

        #region Annotations
        /// <summary>
        /// Functions in the annotations module, reached through JsModule.Annotatations as that
        /// property is spelled. Its ToString yields "annotations".
        /// </summary>
        public static class Annotations
        {
            public static JsModuleMethod AddAnnotationFootnotesFromList
            {
                get
                {
                    return JsModuleMethod.FromData(JsModule.Annotatations, "addAnnotationFootnotesFromList");
                }
            }

            public static JsModuleMethod AddAnnotationsFromList
            {
                get
                {
                    return JsModuleMethod.FromData(JsModule.Annotatations, "addAnnotationsFromList");
                }
            }
            
            /// <summary>
            /// CreateMarkById and DeleteMark live in the annotations module like the annotation
            /// entries around them, not in bookContent.
            /// </summary>
            public static JsModuleMethod CreateMarkById
            {
                get
                {
                    return JsModuleMethod.FromData(JsModule.Annotatations, "createMarkById");
                }
            }

            public static JsModuleMethod AddAnnotationToDom
            {
                get
                {
                    return JsModuleMethod.FromData(JsModule.Annotatations, "addAnnotationToDom");
                }
            }

            public static JsModuleMethod DeleteAnnotationFromDom
            {
                get
                {
                    return JsModuleMethod.FromData(JsModule.Annotatations, "deleteAnnotationFromDom");
                }
            }
            
            public static JsModuleMethod DeleteMark
            {
                get
                {
                    return JsModuleMethod.FromData(JsModule.Annotatations, "deleteMark");
                }
            }

            public static JsModuleMethod GetSelectedText
            {
                get
                {
                    return JsModuleMethod.FromData(JsModule.Annotatations, "getSelectedText");
                }
            }
        }
        #endregion

        #region Book container
        /// <summary>
        /// Functions in the bookContainer module that report changes in virtual keyboard
        /// visibility.
        /// </summary>
        public static class BookContainer
        {
            public static JsModuleMethod VirtualKeyboardHidden
            {
                get
                {
                    return JsModuleMethod.FromData(JsModule.BookContainer, "virtualKeyboardHidden");
                }
            }

            public static JsModuleMethod VirtualKeyboardShown
            {
                get
                {
                    return JsModuleMethod.FromData(JsModule.BookContainer, "virtualKeyboardShown");
                }
            }
        }
        #endregion

        #region Print
        /// <summary>
        /// Single entry for the print module.
        /// </summary>
        public static class Print
        {
            public static JsModuleMethod OpenPrintDialog
            {
                get
                {
                    return JsModuleMethod.FromData(JsModule.Print, "openPrintDialog");
                }
            }
        }
        #endregion

        #endregion
    }
}
