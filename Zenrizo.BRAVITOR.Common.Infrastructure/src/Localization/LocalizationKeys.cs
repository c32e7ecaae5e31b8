/*
 * Defines string constants, grouped into static nested classes, that serve as key strings; nothing
 * here computes, stores or looks anything up. Each value shown spells out the enclosing nested
 * class name, an underscore and the member's own identifier, so AppBusy.LoadingBook_Text holds
 * "AppBusy_LoadingBook_Text", and one member name used in two groups gives two different strings.
 * The trailing suffix (_Text, _TextPattern, _Html or _HtmlPattern) is part of the value, so
 * members whose names differ only in that suffix are separate keys. Code reaches a key as
 * LocalizationKeys.Group.Member, and the compiler copies the literal into each place that uses it.
 */
using System;
using Zenrizo.Localization.Portable.Core;

namespace Zenrizo.BRAVITOR.Common.Infrastructure.Localization
{
    /// <summary>
    /// This class and every nested class are static, so none can be instantiated, and const members
    /// are implicitly static, so each key is reached through type names alone. The nested classes
    /// are declared public, but C# caps them at this class's internal accessibility, so only this
    /// assembly, or one given access to its internals, can use them. Each value is a plain literal
    /// rather than nameof, so renaming a member with a refactoring tool leaves its key string
    /// unchanged and the two can drift apart. Because these are const, any assembly compiled
    /// against an old value keeps that value until it is rebuilt.
    /// </summary>
    internal static class LocalizationKeys
    {
        /// <summary>
        /// Keys for the device activation texts, each beginning with this group's name.
        /// Success_Text here holds Activation_Success_Text, which is a different string from the
        /// Success_Text members of ActivationOverlay, Deactivation and DeactivationOverlay. Picking
        /// the member from the wrong group compiles without complaint but yields another key, so
        /// the group name is what decides which text is meant.
        /// </summary>
        public static class Activation
        {
            /// <summary>
            /// The value repeats the identifier exactly, Label and all, so renaming the member
            /// without editing the literal keeps the old key in use.
            /// </summary>
            public const string NewDeviceNameLabel_Text = "Activation_NewDeviceNameLabel_Text";

            public const string SelectDeviceToDeactivateLabel_Text = "Activation_SelectDeviceToDeactivateLabel_Text";

            public const string Success_Text = "Activation_Success_Text";

            /// <summary>
            /// A standalone key; no other member of this group shares its stem, so it has no paired
            /// title or description key.
            /// </summary>
            public const string UseOnlineOnlyButton_Text = "Activation_UseOnlineOnlyButton_Text";
        }

        /// <summary>
        /// Keys for the activation overlay. Error_Text and Success_Text repeat member names that
        /// also occur in Deactivation and DeactivationOverlay, and Success_Text also occurs in
        /// Activation, but the values carry the ActivationOverlay prefix, so
        /// ActivationOverlay.Error_Text equals "ActivationOverlay_Error_Text" and never matches
        /// Deactivation.Error_Text. The ActivationDevice members share one stem and are each
        /// separate keys: button, cancel button, header and info text.
        /// </summary>
        public static class ActivationOverlay
        {
            /// <summary>
            /// ActivationDeviceButton_Text and ActivationDeviceCancelButton_Text differ only by the
            /// word Cancel, yet their values are unrelated strings, so neither can stand in for the
            /// other.
            /// </summary>
            public const string ActivationDeviceButton_Text = "ActivationOverlay_ActivationDeviceButton_Text";

            public const string ActivationDeviceCancelButton_Text = "ActivationOverlay_ActivationDeviceCancelButton_Text";

            public const string ActivationDeviceHeader_Text = "ActivationOverlay_ActivationDeviceHeader_Text";

            public const string ActivationDeviceInfoLiteral_Text = "ActivationOverlay_ActivationDeviceInfoLiteral_Text";

            /// <summary>
            /// The digit is part of the key: ActivationIntroLiteral1_Text and
            /// ActivationIntroLiteral2_Text are two independent strings, so a two-part introduction
            /// needs both members.
            /// </summary>
            public const string ActivationIntroLiteral1_Text = "ActivationOverlay_ActivationIntroLiteral1_Text";

            public const string ActivationIntroLiteral2_Text = "ActivationOverlay_ActivationIntroLiteral2_Text";

            /// <summary>
            /// Shares its member name with Deactivation.Error_Text and
            /// DeactivationOverlay.Error_Text, but this value starts with ActivationOverlay_, so
            /// the three resolve to three different keys.
            /// </summary>
            public const string Error_Text = "ActivationOverlay_Error_Text";

            public const string Success_Text = "ActivationOverlay_Success_Text";
        }

        /// <summary>
        /// Keys for an additional-files list. Both FileListCategory members have twins in
        /// AppAdditionalFiles whose values begin with AppAdditionalFiles_ instead, so moving a
        /// caller from one group to the other changes the key string, not merely the path used to
        /// reach it.
        /// </summary>
        public static class AdditionalFiles
        {
            /// <summary>
            /// Pairs with FileListCategoryTrainerFiles_Text below; the two category keys differ
            /// only in the word Public versus Trainer.
            /// </summary>
            public const string FileListCategoryPublicFiles_Text = "AdditionalFiles_FileListCategoryPublicFiles_Text";

            public const string FileListCategoryTrainerFiles_Text = "AdditionalFiles_FileListCategoryTrainerFiles_Text";

            /// <summary>
            /// HeaderLabel_Text is this group's only header key; AppAdditionalFiles uses Title_Text
            /// instead, so the two groups do not share a heading member.
            /// </summary>
            public const string HeaderLabel_Text = "AdditionalFiles_HeaderLabel_Text";
        }

        /// <summary>
        /// Keys for a news editing form: labels, buttons, info texts and validation messages.
        /// ValidationMandatoryFieldsErrorMessage_Text here is
        /// "AdminNewsCreation_ValidationMandatoryFieldsErrorMessage_Text", distinct from the
        /// same-named members of AppLogin, ForgotPassword and Login. The IsSticky and IsVisible
        /// members each come as a Label key and an Info key, so a field with an explanation needs
        /// both.
        /// </summary>
        public static class AdminNewsCreation
        {
            public const string AddNewsButton_Text = "AdminNewsCreation_AddNewsButton_Text";

            /// <summary>
            /// AddTranslationButton_Text, AddTranslationHeader_Text and
            /// DeleteTranslationButton_Text share the Translation stem but are three separate keys.
            /// </summary>
            public const string AddTranslationButton_Text = "AdminNewsCreation_AddTranslationButton_Text";

            public const string AddTranslationHeader_Text = "AdminNewsCreation_AddTranslationHeader_Text";

            public const string BackButton_Text = "AdminNewsCreation_BackButton_Text";

            /// <summary>
            /// CreationDateLabel_Text and DateLabel_Text are two separate keys; the shorter name is
            /// not a shared fallback for the longer one.
            /// </summary>
            public const string CreationDateLabel_Text = "AdminNewsCreation_CreationDateLabel_Text";

            public const string DateLabel_Text = "AdminNewsCreation_DateLabel_Text";

            public const string DeleteTranslationButton_Text = "AdminNewsCreation_DeleteTranslationButton_Text";

            /// <summary>
            /// EditButton_Text and SaveButton_Text also exist in Bookshelf, whose values begin with
            /// Bookshelf_, so these members belong to this group alone.
            /// </summary>
            public const string EditButton_Text = "AdminNewsCreation_EditButton_Text";

            public const string HasBannerLabel_Text = "AdminNewsCreation_HasBannerLabel_Text";

            /// <summary>
            /// Header_Text, LanguageHeader_Text and NewsHeader_Text are three distinct keys within
            /// this group; Header_Text also appears in Annotation, BookInfo, Password, Print and
            /// Zoom under their own prefixes.
            /// </summary>
            public const string Header_Text = "AdminNewsCreation_Header_Text";

            /// <summary>
            /// IsStickyInfo_Text pairs with IsStickyLabel_Text below, as IsVisibleInfo_Text pairs
            /// with IsVisibleLabel_Text; each pair is two keys.
            /// </summary>
            public const string IsStickyInfo_Text = "AdminNewsCreation_IsStickyInfo_Text";

            public const string IsStickyLabel_Text = "AdminNewsCreation_IsStickyLabel_Text";

            public const string IsVisibleInfo_Text = "AdminNewsCreation_IsVisibleInfo_Text";

            public const string IsVisibleLabel_Text = "AdminNewsCreation_IsVisibleLabel_Text";

            public const string LanguageHeader_Text = "AdminNewsCreation_LanguageHeader_Text";

            public const string LanguageLabel_Text = "AdminNewsCreation_LanguageLabel_Text";

            public const string NewsHeader_Text = "AdminNewsCreation_NewsHeader_Text";

            public const string NewsInfoParagraph_Text = "AdminNewsCreation_NewsInfoParagraph_Text";

            public const string PreviewButton_Text = "AdminNewsCreation_PreviewButton_Text";

            public const string SaveButton_Text = "AdminNewsCreation_SaveButton_Text";

            public const string TextLabel_Text = "AdminNewsCreation_TextLabel_Text";

            public const string TitleLabel_Text = "AdminNewsCreation_TitleLabel_Text";

            public const string UploadImageButton_Text = "AdminNewsCreation_UploadImageButton_Text";

            /// <summary>
            /// Differs from the next member only by the word Format inside the name; the two values
            /// are different strings and one does not cover the other.
            /// </summary>
            public const string ValidationMandatoryFieldsErrorMessage_Text = "AdminNewsCreation_ValidationMandatoryFieldsErrorMessage_Text";

            public const string ValidationMandatoryFieldsFormatErrorMessage_Text = "AdminNewsCreation_ValidationMandatoryFieldsFormatErrorMessage_Text";

            /// <summary>
            /// ValidationSummary_Text is a third validation key beside the two mandatory-field
            /// messages above, with its own value.
            /// </summary>
            public const string ValidationSummary_Text = "AdminNewsCreation_ValidationSummary_Text";

            public const string ViewAllFilesButton_Text = "AdminNewsCreation_ViewAllFilesButton_Text";
        }

        /// <summary>
        /// Keys for annotation panels and filters. Many member names here, such as
        /// PrivateHighlight_Text, PublicNote_Text, Cancel_Text, Delete_Text and Save_Text, also
        /// occur in JavaScript or AppAnnotationsList, but each value begins with Annotation_, so
        /// Annotation.Save_Text is "Annotation_Save_Text" while JavaScript.Save_Text is
        /// "JavaScript_Save_Text". The Filter members form their own set of checkbox and option
        /// keys.
        /// </summary>
        public static class Annotation
        {
            public const string All_Text = "Annotation_All_Text";

            /// <summary>
            /// AppearCourseToAllUsers_Text has a twin in JavaScript; the two values differ only in
            /// their group prefix.
            /// </summary>
            public const string AppearCourseToAllUsers_Text = "Annotation_AppearCourseToAllUsers_Text";

            public const string Bookmark_Text = "Annotation_Bookmark_Text";

            public const string Cancel_Text = "Annotation_Cancel_Text";

            /// <summary>
            /// ChapterNotFoundError_Text is the only error key in this group; it has no separate
            /// title member.
            /// </summary>
            public const string ChapterNotFoundError_Text = "Annotation_ChapterNotFoundError_Text";

            public const string Close_Text = "Annotation_Close_Text";

            public const string Delete_Text = "Annotation_Delete_Text";

            /// <summary>
            /// FilterCheckboxClassmates_Text, FilterCheckboxOwn_Text and FilterCheckboxTrainer_Text
            /// form a set that AppAnnotationsList and AppPrint repeat with their own prefixes, so
            /// the three groups' checkbox keys never collide.
            /// </summary>
            public const string FilterCheckboxClassmates_Text = "Annotation_FilterCheckboxClassmates_Text";

            public const string FilterCheckboxOwn_Text = "Annotation_FilterCheckboxOwn_Text";

            public const string FilterCheckboxTrainer_Text = "Annotation_FilterCheckboxTrainer_Text";

            /// <summary>
            /// FilterHighlight_Text, FilterNoResult_Text and FilterPrivateAndPublic_Text sit beside
            /// the checkbox keys but are separate strings with no shared stem beyond Filter.
            /// </summary>
            public const string FilterHighlight_Text = "Annotation_FilterHighlight_Text";

            public const string FilterNoResult_Text = "Annotation_FilterNoResult_Text";

            public const string FilterPrivateAndPublic_Text = "Annotation_FilterPrivateAndPublic_Text";

            public const string Header_Text = "Annotation_Header_Text";

            /// <summary>
            /// Highlight_Text, Highlights_Text and HighlightsAndNotes_Text differ by a letter or a
            /// few words, and each is its own key; AppReaderPage also has a HighlightsAndNotes_Text
            /// with its own prefix.
            /// </summary>
            public const string Highlight_Text = "Annotation_Highlight_Text";

            public const string Highlights_Text = "Annotation_Highlights_Text";

            public const string HighlightsAndNotes_Text = "Annotation_HighlightsAndNotes_Text";

            public const string NoAnnotationsLabel_Text = "Annotation_NoAnnotationsLabel_Text";

            /// <summary>
            /// Note_Text and Notes_Text differ by one letter and are two keys, as are
            /// PublicNote_Text and PublicNotes_Text below.
            /// </summary>
            public const string Note_Text = "Annotation_Note_Text";

            public const string Notes_Text = "Annotation_Notes_Text";

            /// <summary>
            /// Private_Text and Public_Text stand alone, while PrivateHighlight_Text,
            /// PrivateNote_Text, PublicHighlight_Text and PublicNote_Text combine visibility with
            /// the annotation kind in one key each.
            /// </summary>
            public const string Private_Text = "Annotation_Private_Text";

            public const string PrivateHighlight_Text = "Annotation_PrivateHighlight_Text";

            public const string PrivateNote_Text = "Annotation_PrivateNote_Text";

            public const string Public_Text = "Annotation_Public_Text";

            public const string PublicHighlight_Text = "Annotation_PublicHighlight_Text";

            public const string PublicNote_Text = "Annotation_PublicNote_Text";

            /// <summary>
            /// PublicNotes_Text is plural, unlike PublicNote_Text above; the extra letter makes it
            /// a different key.
            /// </summary>
            public const string PublicNotes_Text = "Annotation_PublicNotes_Text";

            /// <summary>
            /// ReloadAnnotations_Text has no twin in AppAnnotationsList or JavaScript, so it exists
            /// only under this prefix.
            /// </summary>
            public const string ReloadAnnotations_Text = "Annotation_ReloadAnnotations_Text";

            public const string Save_Text = "Annotation_Save_Text";
        }

        /// <summary>
        /// Keys for an additional-files view. FileListCategoryPublicFiles_Text and
        /// FileListCategoryTrainerFiles_Text match member names in AdditionalFiles, but the values
        /// begin with AppAdditionalFiles_, so the two groups hold separate strings.
        /// FileNameLabel_Text and FileDescriptionLabel_Text label the two parts of each entry, and
        /// NoAdditionalFilesLabel_Text is the empty-list key.
        /// </summary>
        public static class AppAdditionalFiles
        {
            public const string FileDescriptionLabel_Text = "AppAdditionalFiles_FileDescriptionLabel_Text";

            public const string FileListCategoryPublicFiles_Text = "AppAdditionalFiles_FileListCategoryPublicFiles_Text";

            public const string FileListCategoryTrainerFiles_Text = "AppAdditionalFiles_FileListCategoryTrainerFiles_Text";

            public const string FileNameLabel_Text = "AppAdditionalFiles_FileNameLabel_Text";

            /// <summary>
            /// NoAdditionalFilesLabel_Text is a distinct key from
            /// AppBookmarks.NoBookmarksLabel_Text and Annotation.NoAnnotationsLabel_Text, although
            /// all three share the No…Label pattern.
            /// </summary>
            public const string NoAdditionalFilesLabel_Text = "AppAdditionalFiles_NoAdditionalFilesLabel_Text";

            public const string Title_Text = "AppAdditionalFiles_Title_Text";
        }

        /// <summary>
        /// Keys for an annotation list: metadata words, filter checkboxes, annotation kinds and
        /// show-more controls. Added_Text, By_Text and Modified_Text also occur in BookDetails and
        /// (Added, By) in JavaScript; the AppAnnotationsList_ prefix keeps them apart. The last
        /// member adds a variant of the classmates checkbox key.
        /// </summary>
        public static class AppAnnotationsList
        {
            /// <summary>
            /// Added_Text and Modified_Text are the two date-caption keys of this group; they are
            /// separate strings from BookDetails.Added_Text and BookDetails.Modified_Text.
            /// </summary>
            public const string Added_Text = "AppAnnotationsList_Added_Text";

            public const string By_Text = "AppAnnotationsList_By_Text";

            public const string DeleteButton_Text = "AppAnnotationsList_DeleteButton_Text";

            /// <summary>
            /// Shares its name with Annotation.FilterCheckboxClassmates_Text and
            /// AppPrint.FilterCheckboxClassmates_Text, but this value is
            /// "AppAnnotationsList_FilterCheckboxClassmates_Text".
            /// </summary>
            public const string FilterCheckboxClassmates_Text = "AppAnnotationsList_FilterCheckboxClassmates_Text";

            public const string FilterCheckboxOwn_Text = "AppAnnotationsList_FilterCheckboxOwn_Text";

            public const string FilterCheckboxTrainer_Text = "AppAnnotationsList_FilterCheckboxTrainer_Text";

            /// <summary>
            /// FilterTitleLabel_Text heads the filter block; the checkbox keys above do not include
            /// a title of their own.
            /// </summary>
            public const string FilterTitleLabel_Text = "AppAnnotationsList_FilterTitleLabel_Text";

            public const string Modified_Text = "AppAnnotationsList_Modified_Text";

            public const string PrivateHighlight_Text = "AppAnnotationsList_PrivateHighlight_Text";

            public const string PrivateNote_Text = "AppAnnotationsList_PrivateNote_Text";

            public const string PublicHighlight_Text = "AppAnnotationsList_PublicHighlight_Text";

            public const string PublicNote_Text = "AppAnnotationsList_PublicNote_Text";

            /// <summary>
            /// ShowLessLink_Text and ShowMoreLink_Text are a pair of separate keys, one for each
            /// state of the same link.
            /// </summary>
            public const string ShowLessLink_Text = "AppAnnotationsList_ShowLessLink_Text";

            public const string ShowMoreLink_Text = "AppAnnotationsList_ShowMoreLink_Text";

            public const string Title_Text = "AppAnnotationsList_Title_Text";
            /// <summary>
            /// Differs from FilterCheckboxClassmates_Text only by the IOS ending, and the value
            /// keeps that casing letter for letter, so it is a separate key that does not replace
            /// the plain one.
            /// </summary>
            public const string FilterCheckboxClassmatesIOS_Text = "AppAnnotationsList_FilterCheckboxClassmatesIOS_Text";
        }

        /// <summary>
        /// Keys for a book information view. AboutThisCourse_Text also exists in BookInfo, whose
        /// value begins with BookInfo_, so the two groups hold two separate strings.
        /// CourseLabel_Text and AuthorsLabel_Text are labels, Version_Text and Title_Text are
        /// standalone captions.
        /// </summary>
        public static class AppBookInfo
        {
            public const string CourseLabel_Text = "AppBookInfo_CourseLabel_Text";

            public const string Title_Text = "AppBookInfo_Title_Text";

            public const string Version_Text = "AppBookInfo_Version_Text";

            public const string AboutThisCourse_Text = "AppBookInfo_AboutThisCourse_Text";

            /// <summary>
            /// AuthorsLabel_Text is plural here, while BookInfo has Author_Text and
            /// AuthorList_Text; none of these share a value.
            /// </summary>
            public const string AuthorsLabel_Text = "AppBookInfo_AuthorsLabel_Text";
        }

        /// <summary>
        /// Keys for a bookmarks view. NoBookmarksLabel_Text here is
        /// "AppBookmarks_NoBookmarksLabel_Text", separate from Bookmarks.NoBookmarksLabel_Text.
        /// AddButton_Text and DeleteButton_Text also exist in Bookshelf, and DeleteButton_Text also
        /// in AppAnnotationsList, each under its own prefix.
        /// </summary>
        public static class AppBookmarks
        {
            public const string AddButton_Text = "AppBookmarks_AddButton_Text";

            /// <summary>
            /// BookmarkNameMandatory_Text is the validation key for the title box whose watermark
            /// is BookmarkTitleTextBoxWatermark_Text below; they are two different strings.
            /// </summary>
            public const string BookmarkNameMandatory_Text = "AppBookmarks_BookmarkNameMandatory_Text";

            public const string BookmarkTitleTextBoxWatermark_Text = "AppBookmarks_BookmarkTitleTextBoxWatermark_Text";

            public const string DeleteButton_Text = "AppBookmarks_DeleteButton_Text";

            public const string NoBookmarksLabel_Text = "AppBookmarks_NoBookmarksLabel_Text";

            /// <summary>
            /// SingleBookmark_Text is singular and unrelated by value to Title_Text; each resolves
            /// independently.
            /// </summary>
            public const string SingleBookmark_Text = "AppBookmarks_SingleBookmark_Text";

            public const string Title_Text = "AppBookmarks_Title_Text";
        }

        /// <summary>
        /// Keys for a bookshelf view: downloads, sorting, selection, removal and sharing. Several
        /// members end in _TextPattern (BookdownloadMobileInternetDescription, ChooseFile,
        /// Downloading, ShareConfirmation, DownloadConfirmation) while their neighbours end in
        /// _Text, and the ending is part of each value. Downloading_TextPattern also occurs in
        /// BookInfo and DownloadBook_Text in Question, each under its own prefix.
        /// </summary>
        public static class AppBookshelf
        {
            public const string BookdownloadFailed_Text = "AppBookshelf_BookdownloadFailed_Text";

            /// <summary>
            /// Ends in _TextPattern while its Title_Text sibling on the next member ends in _Text;
            /// the description and the title are two keys with different endings.
            /// </summary>
            public const string BookdownloadMobileInternetDescription_TextPattern = "AppBookshelf_BookdownloadMobileInternetDescription_TextPattern";

            public const string BookdownloadMobileInternetTitle_Text = "AppBookshelf_BookdownloadMobileInternetTitle_Text";

            public const string BookdownloadMobileStartDownload_Text = "AppBookshelf_BookdownloadMobileStartDownload_Text";

            /// <summary>
            /// BookDownloadNoConnection_Text capitalises Download while the neighbouring members
            /// write Bookdownload; each value copies its own member's casing letter for letter.
            /// </summary>
            public const string BookDownloadNoConnection_Text = "AppBookshelf_BookDownloadNoConnection_Text";

            /// <summary>
            /// ByLongTitle_Text and ByShortTitle_Text are two separate sort-option keys that share
            /// only the By…Title shape.
            /// </summary>
            public const string ByLongTitle_Text = "AppBookshelf_ByLongTitle_Text";

            public const string ByShortTitle_Text = "AppBookshelf_ByShortTitle_Text";

            public const string ChooseAllObjects_Text = "AppBookshelf_ChooseAllObjects_Text";

            /// <summary>
            /// ChooseFile_TextPattern sits between ChooseAllObjects_Text and ChooseObjects_Text but
            /// carries the _TextPattern ending, so its value is not of the same form as theirs.
            /// </summary>
            public const string ChooseFile_TextPattern = "AppBookshelf_ChooseFile_TextPattern";

            public const string ChooseObjects_Text = "AppBookshelf_ChooseObjects_Text";

            public const string ChooseSorting_Text = "AppBookshelf_ChooseSorting_Text";

            public const string CloseApp_Text = "AppBookshelf_CloseApp_Text";

            public const string CloseWithActiveDownload_Text = "AppBookshelf_CloseWithActiveDownload_Text";

            public const string DifferentBook_Text = "AppBookshelf_DifferentBook_Text";

            public const string DownloadBook_Text = "AppBookshelf_DownloadBook_Text";

            public const string Downloaded_Text = "AppBookshelf_Downloaded_Text";

            /// <summary>
            /// Shares its member name with BookInfo.Downloading_TextPattern; the values are
            /// "AppBookshelf_Downloading_TextPattern" and "BookInfo_Downloading_TextPattern".
            /// </summary>
            public const string Downloading_TextPattern = "AppBookshelf_Downloading_TextPattern";

            /// <summary>
            /// EmptyBookshelfWelcomeheader_Text writes header in lower case while
            /// EmptyBookshelfWelcomeHint_Text capitalises Hint; the values keep each spelling
            /// exactly.
            /// </summary>
            public const string EmptyBookshelfWelcomeheader_Text = "AppBookshelf_EmptyBookshelfWelcomeheader_Text";

            public const string EmptyBookshelfWelcomeHint_Text = "AppBookshelf_EmptyBookshelfWelcomeHint_Text";

            public const string NotDownloaded_Text = "AppBookshelf_NotDownloaded_Text";

            public const string PrepareBookshelf_Text = "AppBookshelf_PrepareBookshelf_Text";

            /// <summary>
            /// RemoveBooksConfirmation_Text and RemoveConfirmation_Text differ only by the word
            /// Books and are two keys, as are RemoveFromDevice_Text and RemoveDescription_Text
            /// further down.
            /// </summary>
            public const string RemoveBooksConfirmation_Text = "AppBookshelf_RemoveBooksConfirmation_Text";

            public const string RemoveConfirmation_Text = "AppBookshelf_RemoveConfirmation_Text";

            public const string RemoveFromDevice_Text = "AppBookshelf_RemoveFromDevice_Text";

            public const string GalnevoBookDownload_Text = "AppBookshelf_GalnevoBookDownload_Text";

            public const string Sort_Text = "AppBookshelf_Sort_Text";

            public const string StopDownload_Text = "AppBookshelf_StopDownload_Text";

            public const string StopDownloadConfirmation_Text = "AppBookshelf_StopDownloadConfirmation_Text";

            public const string UpdateAvailable_Text = "AppBookshelf_UpdateAvailable_Text";

            public const string UpdateNow_Text = "AppBookshelf_UpdateNow_Text";

            public const string View_Text = "AppBookshelf_View_Text";
            /// <summary>
            /// DeleteBooks_Text, ShareBooks_Text and ReceiveBooks_Text are declared without blank
            /// lines between them; declaration order has no effect on const values, so members may
            /// be moved freely.
            /// </summary>
            public const string DeleteBooks_Text = "AppBookshelf_DeleteBooks_Text";
            public const string ShareBooks_Text = "AppBookshelf_ShareBooks_Text";
            public const string ReceiveBooks_Text = "AppBookshelf_ReceiveBooks_Text";
            /// <summary>
            /// ReceiveBooksDescriptionLabel_Text and ShareBooksDescriptionLabel_Text pair with
            /// ReceiveBooks_Text and ShareBooks_Text above as description keys.
            /// </summary>
            public const string ReceiveBooksDescriptionLabel_Text = "AppBookshelf_ReceiveBooksDescriptionLabel_Text";
            public const string ShareBooksDescriptionLabel_Text = "AppBookshelf_ShareBooksDescriptionLabel_Text";
            /// <summary>
            /// MultipleBookSelectHint_Text and NoBooksSelectedHint_Text are two separate hint keys
            /// for the selection state.
            /// </summary>
            public const string MultipleBookSelectHint_Text = "AppBookshelf_MultipleBookSelectHint_Text";
            public const string NoBooksSelectedHint_Text = "AppBookshelf_NoBooksSelectedHint_Text";
            /// <summary>
            /// ShareNow_Text pairs with ShareConfirmation_TextPattern, and DownloadNow_Text with
            /// DownloadConfirmation_TextPattern; in each pair the button key ends in _Text and the
            /// confirmation key in _TextPattern.
            /// </summary>
            public const string ShareNow_Text = "AppBookshelf_ShareNow_Text";
            public const string ShareConfirmation_TextPattern = "AppBookshelf_ShareConfirmation_TextPattern";
            public const string DownloadNow_Text = "AppBookshelf_DownloadNow_Text";
            public const string DownloadConfirmation_TextPattern = "AppBookshelf_DownloadConfirmation_TextPattern";
            public const string RemoveDescription_Text = "AppBookshelf_RemoveDescription_Text";
            /// <summary>
            /// ShareIdleTimerDisabledTitle_Text and ShareIdleTimerDisabledMessage_Text form a title
            /// and message pair of separate keys; StopShare_Text follows as its own key.
            /// </summary>
            public const string ShareIdleTimerDisabledTitle_Text = "AppBookshelf_ShareIdleTimerDisabledTitle_Text";
            public const string ShareIdleTimerDisabledMessage_Text = "AppBookshelf_ShareIdleTimerDisabledMessage_Text";
            public const string StopShare_Text = "AppBookshelf_StopShare_Text";
        }
        /// <summary>
        /// Keys for busy or progress messages. Several come as a start text and a Finished
        /// counterpart, such as LoadingUserContent_Text with FinishedLoadingUserContent_Text and
        /// PreparingBook_Text with FinishedPreparingBook_Text, and each is its own key.
        /// SigningInAs_TextPattern and Userinfo_TextPattern end in _TextPattern, unlike the rest.
        /// LoadingChapter_Text also occurs in AppReaderPage, under that group's prefix.
        /// </summary>
        public static class AppBusy
        {
            public const string ActivatingDevice_Text = "AppBusy_ActivatingDevice_Text";

            public const string ApplicationClosing_Text = "AppBusy_ApplicationClosing_Text";

            public const string ApplicationStartup_Text = "AppBusy_ApplicationStartup_Text";

            public const string ApplyingCss_Text = "AppBusy_ApplyingCss_Text";

            public const string ChangingChapter_Text = "AppBusy_ChangingChapter_Text";

            public const string ChangingLanguage_Text = "AppBusy_ChangingLanguage_Text";

            public const string CheckingLicense_Text = "AppBusy_CheckingLicense_Text";

            public const string CheckingServerConnection_Text = "AppBusy_CheckingServerConnection_Text";

            public const string DecompressingHtml_Text = "AppBusy_DecompressingHtml_Text";

            public const string ExtractingBookInformation_Text = "AppBusy_ExtractingBookInformation_Text";

            /// <summary>
            /// FinishedChapterLoading_Text reverses the word order of LoadingChapter_Text below;
            /// the two stems do not match, so they are not a same-stem pair.
            /// </summary>
            public const string FinishedChapterLoading_Text = "AppBusy_FinishedChapterLoading_Text";

            public const string FinishedLoadingUserContent_Text = "AppBusy_FinishedLoadingUserContent_Text";

            public const string FinishedPreparingBook_Text = "AppBusy_FinishedPreparingBook_Text";

            /// <summary>
            /// FinishedSyncUserContentWithServer_Text pairs with SyncUserContentWithServer_Text
            /// further down; the pair differs only by the Finished prefix in the member name.
            /// </summary>
            public const string FinishedSyncUserContentWithServer_Text = "AppBusy_FinishedSyncUserContentWithServer_Text";

            public const string InitializingReader_Text = "AppBusy_InitializingReader_Text";

            public const string LoadingAnnotations_Text = "AppBusy_LoadingAnnotations_Text";

            public const string LoadingBook_Text = "AppBusy_LoadingBook_Text";

            public const string LoadingBookContent_Text = "AppBusy_LoadingBookContent_Text";

            /// <summary>
            /// Shares its name with AppReaderPage.LoadingChapter_Text; this value is
            /// "AppBusy_LoadingChapter_Text".
            /// </summary>
            public const string LoadingChapter_Text = "AppBusy_LoadingChapter_Text";

            public const string LoadingMetaData_Text = "AppBusy_LoadingMetaData_Text";

            public const string LoadingNews_Text = "AppBusy_LoadingNews_Text";

            public const string LoadingToc_Text = "AppBusy_LoadingToc_Text";

            public const string LoadingUserContent_Text = "AppBusy_LoadingUserContent_Text";

            /// <summary>
            /// LoggingIn_Text, SigningIn_Text and SigningInAs_TextPattern are three distinct keys;
            /// only the last ends in _TextPattern.
            /// </summary>
            public const string LoggingIn_Text = "AppBusy_LoggingIn_Text";

            public const string OpeningBook_Text = "AppBusy_OpeningBook_Text";

            public const string PreparingBook_Text = "AppBusy_PreparingBook_Text";

            public const string PreparingContent_Text = "AppBusy_PreparingContent_Text";

            public const string SigningIn_Text = "AppBusy_SigningIn_Text";

            /// <summary>
            /// Ends in _TextPattern, unlike SigningIn_Text above, so the two are different keys
            /// rather than plain and formatted forms of one key.
            /// </summary>
            public const string SigningInAs_TextPattern = "AppBusy_SigningInAs_TextPattern";

            public const string SyncUserContentWithServer_Text = "AppBusy_SyncUserContentWithServer_Text";

            public const string UpdatingLicenses_Text = "AppBusy_UpdatingLicenses_Text";

            public const string UpdatingUserProfile_Text = "AppBusy_UpdatingUserProfile_Text";

            /// <summary>
            /// Userinfo_TextPattern writes info in lower case, and the value keeps that spelling;
            /// it ends in _TextPattern like SigningInAs_TextPattern.
            /// </summary>
            public const string Userinfo_TextPattern = "AppBusy_Userinfo_TextPattern";

            public const string VerifyingDeviceActivation_Text = "AppBusy_VerifyingDeviceActivation_Text";
        }

        /// <summary>
        /// Keys for device activation dialogs. DeviceActivationFailedTitle_Text also occurs in
        /// AppError, so AppDeviceActivation.DeviceActivationFailedTitle_Text and
        /// AppError.DeviceActivationFailedTitle_Text are two strings. Some texts come as a
        /// description and a …Title member pair, such as DeactivationRequiredDescription_Text with
        /// DeactivationRequiredDescriptionTitle_Text and OnlineModeDescription_Text with
        /// OnlineModeDescriptionTitle_Text.
        /// </summary>
        public static class AppDeviceActivation
        {
            public const string AccessManagement_Text = "AppDeviceActivation_AccessManagement_Text";

            public const string ActivateDeviceButton_Text = "AppDeviceActivation_ActivateDeviceButton_Text";

            public const string ChooseOnline_Text = "AppDeviceActivation_ChooseOnline_Text";

            /// <summary>
            /// DeactivationRequiredDescription_Text and DeactivationRequiredDescriptionTitle_Text
            /// differ only by the Title ending and resolve independently.
            /// </summary>
            public const string DeactivationRequiredDescription_Text = "AppDeviceActivation_DeactivationRequiredDescription_Text";

            public const string DeactivationRequiredDescriptionTitle_Text = "AppDeviceActivation_DeactivationRequiredDescriptionTitle_Text";

            public const string DeleteConfirmation_Text = "AppDeviceActivation_DeleteConfirmation_Text";

            public const string DeviceActivationFailedTitle_Text = "AppDeviceActivation_DeviceActivationFailedTitle_Text";

            public const string DeviceActivationNameTitle_Text = "AppDeviceActivation_DeviceActivationNameTitle_Text";

            /// <summary>
            /// DeviceManagment_Text and AccessManagement_Text spell their stems differently, and
            /// each value copies its own member name letter for letter.
            /// </summary>
            public const string DeviceManagment_Text = "AppDeviceActivation_DeviceManagment_Text";

            public const string DeviceWithOfflineAccess_Text = "AppDeviceActivation_DeviceWithOfflineAccess_Text";

            /// <summary>
            /// DrmHint_Text, DrmOfflineDevicesHint_Text and DrmOnlineHint_Text are three separate
            /// hint keys sharing the Drm stem.
            /// </summary>
            public const string DrmHint_Text = "AppDeviceActivation_DrmHint_Text";

            public const string DrmOfflineDevicesHint_Text = "AppDeviceActivation_DrmOfflineDevicesHint_Text";

            public const string DrmOnlineHint_Text = "AppDeviceActivation_DrmOnlineHint_Text";

            public const string InternetConnectionNeeded_Text = "AppDeviceActivation_InternetConnectionNeeded_Text";

            /// <summary>
            /// OfflineAccess_Text, OfflineAccessDialog_Text and OnlineAccess_Text below are three
            /// separate keys; the Dialog member is not a variant of the first.
            /// </summary>
            public const string OfflineAccess_Text = "AppDeviceActivation_OfflineAccess_Text";

            public const string OfflineAccessDialog_Text = "AppDeviceActivation_OfflineAccessDialog_Text";

            public const string OnlineAccess_Text = "AppDeviceActivation_OnlineAccess_Text";

            public const string OnlineModeButton_Text = "AppDeviceActivation_OnlineModeButton_Text";

            public const string OnlineModeDescription_Text = "AppDeviceActivation_OnlineModeDescription_Text";

            public const string OnlineModeDescriptionTitle_Text = "AppDeviceActivation_OnlineModeDescriptionTitle_Text";

            /// <summary>
            /// Replace_Text and ReplaceDevice_Text differ only by the word Device and are two keys.
            /// </summary>
            public const string Replace_Text = "AppDeviceActivation_Replace_Text";

            public const string ReplaceDevice_Text = "AppDeviceActivation_ReplaceDevice_Text";

            public const string SelectDeauthorizedDeviceTitle_Text = "AppDeviceActivation_SelectDeauthorizedDeviceTitle_Text";

            public const string Title_Text = "AppDeviceActivation_Title_Text";
        }

        /// <summary>
        /// Keys for error dialogs. Many failures come as a body member and a …Title member, such as
        /// BookOpenAccessDenied_Text with BookOpenAccessDeniedTitle_Text or SlowDevice_Text with
        /// SlowDeviceTitle_Text, and a dialog that shows both needs both keys. A few members carry
        /// the word Text inside the name as well as in the suffix, such as NoLicenseText_Text and
        /// UnableToLoadConfigurationText_Text. CheckSearchkeyLength_TextPattern also exists in
        /// Search, under the Search_ prefix.
        /// </summary>
        public static class AppError
        {
            public const string BookOpenAccessDenied_Text = "AppError_BookOpenAccessDenied_Text";

            public const string BookOpenAccessDeniedTitle_Text = "AppError_BookOpenAccessDeniedTitle_Text";

            public const string BookPreparationFailed_Text = "AppError_BookPreparationFailed_Text";

            public const string BookPreparationFailedTitle_Text = "AppError_BookPreparationFailedTitle_Text";

            public const string BookshelfLoadingFailed_Text = "AppError_BookshelfLoadingFailed_Text";

            /// <summary>
            /// CancelButton_Text, CloseApplicationButton_Text, LogoutButton_Text, OKButton_Text and
            /// RetryButton_Text are this group's button keys, each separate from buttons of the
            /// same name in other groups, such as Bookshelf.CancelButton_Text.
            /// </summary>
            public const string CancelButton_Text = "AppError_CancelButton_Text";

            /// <summary>
            /// The only _TextPattern member in this group; it shares its member name with
            /// Search.CheckSearchkeyLength_TextPattern, whose value begins with Search_.
            /// </summary>
            public const string CheckSearchkeyLength_TextPattern = "AppError_CheckSearchkeyLength_TextPattern";

            public const string CloseApplicationButton_Text = "AppError_CloseApplicationButton_Text";

            public const string CorruptedBookFile_Text = "AppError_CorruptedBookFile_Text";

            public const string CorruptedBookFileTitle_Text = "AppError_CorruptedBookFileTitle_Text";

            /// <summary>
            /// Shares its member name with AppDeviceActivation.DeviceActivationFailedTitle_Text;
            /// this value is "AppError_DeviceActivationFailedTitle_Text".
            /// </summary>
            public const string DeviceActivationFailedTitle_Text = "AppError_DeviceActivationFailedTitle_Text";

            /// <summary>
            /// DeviceActivationLimitException_Text has no …Title member of its own in this group.
            /// </summary>
            public const string DeviceActivationLimitException_Text = "AppError_DeviceActivationLimitException_Text";

            public const string DeviceActivationNoInternetConnection_Text = "AppError_DeviceActivationNoInternetConnection_Text";

            public const string DeviceActivationNoInternetConnectionTitle_Text = "AppError_DeviceActivationNoInternetConnectionTitle_Text";

            public const string GeneralException_Text = "AppError_GeneralException_Text";

            public const string GeneralExceptionTitle_Text = "AppError_GeneralExceptionTitle_Text";

            public const string GetProfileException_Text = "AppError_GetProfileException_Text";

            public const string GetProfileExceptionTitle_Text = "AppError_GetProfileExceptionTitle_Text";

            public const string GetProxyCredentials_Text = "AppError_GetProxyCredentials_Text";

            public const string GetProxyCredentialsTitle_Text = "AppError_GetProxyCredentialsTitle_Text";

            /// <summary>
            /// GlobalUnhandledException_Text and UnhandledException_Text each have their own title
            /// member; the Global variant is not the same key as the plain one.
            /// </summary>
            public const string GlobalUnhandledException_Text = "AppError_GlobalUnhandledException_Text";

            public const string GlobalUnhandledExceptionTitle_Text = "AppError_GlobalUnhandledExceptionTitle_Text";

            public const string LogoutButton_Text = "AppError_LogoutButton_Text";

            /// <summary>
            /// NewVersionOfBookAvailableText_Text ends in Text_Text, and that doubled word is part
            /// of the value.
            /// </summary>
            public const string NewVersionOfBookAvailableText_Text = "AppError_NewVersionOfBookAvailableText_Text";

            public const string UnableToLoginDueToUnknownErrorTitle_Text = "AppError_UnableToLoginDueToUnknownErrorTitle_Text";

            public const string UnhandledException_Text = "AppError_UnhandledException_Text";

            public const string UnhandledExceptionTitle_Text = "AppError_UnhandledExceptionTitle_Text";

            public const string UnknownChapter_Text = "AppError_UnknownChapter_Text";

            public const string AppStartupError_Text = "AppError_AppStartupError_Text";

            public const string AppStartupErrorTitle_Text = "AppError_AppStartupErrorTitle_Text";

            public const string AuthenticationNeeded_Text = "AppError_AuthenticationNeeded_Text";

            public const string AuthenticationNeededTitle_Text = "AppError_AuthenticationNeededTitle_Text";

            public const string BookExtractionFailed_Text = "AppError_BookExtractionFailed_Text";

            public const string NoInternetConnectionOnlineMode_Text = "AppError_NoInternetConnectionOnlineMode_Text";

            public const string NoInternetConnectionOnlineModeTitle_Text = "AppError_NoInternetConnectionOnlineModeTitle_Text";

            /// <summary>
            /// NoLicenseText_Text pairs with NoLicenseTitle_Text; here the body member carries Text
            /// in its name, so the pair shares the stem NoLicense rather than the full name.
            /// </summary>
            public const string NoLicenseText_Text = "AppError_NoLicenseText_Text";

            public const string NoLicenseTitle_Text = "AppError_NoLicenseTitle_Text";

            public const string NoMailClient_Text = "AppError_NoMailClient_Text";

            public const string NoValidSession_Text = "AppError_NoValidSession_Text";

            public const string NoValidSessionTitle_Text = "AppError_NoValidSessionTitle_Text";

            public const string OKButton_Text = "AppError_OKButton_Text";

            public const string OpenBookUnknownError_Text = "AppError_OpenBookUnknownError_Text";

            public const string OpenBookUnknownErrorTitle_Text = "AppError_OpenBookUnknownErrorTitle_Text";

            public const string ParsingFailed_Text = "AppError_ParsingFailed_Text";

            public const string RetrievingContents_Text = "AppError_RetrievingContents_Text";

            public const string RetryButton_Text = "AppError_RetryButton_Text";

            public const string SavingUserContentFailed_Text = "AppError_SavingUserContentFailed_Text";

            public const string SavingUserContentFailedTitle_Text = "AppError_SavingUserContentFailedTitle_Text";

            /// <summary>
            /// SidepanelNoContent_Text writes Sidepanel as one word, while ErrorMessages has
            /// SidePanel_NoContent_Text with an underscore; the two values differ in more than the
            /// prefix.
            /// </summary>
            public const string SidepanelNoContent_Text = "AppError_SidepanelNoContent_Text";

            /// <summary>
            /// The title member ends in ReaderTitle_Text and the body member on the next member
            /// ends in ReaderWinRt_Text, so this pair does not share a full stem.
            /// </summary>
            public const string UnableToCommunicateWithServerDueToOutdatedReaderTitle_Text = "AppError_UnableToCommunicateWithServerDueToOutdatedReaderTitle_Text";

            public const string UnableToCommunicateWithServerDueToOutdatedReaderWinRt_Text = "AppError_UnableToCommunicateWithServerDueToOutdatedReaderWinRt_Text";

            /// <summary>
            /// UnableToLoadConfigurationText_Text pairs with UnableToLoadConfigurationTitle_Text,
            /// following the same Text/Title naming as the NoLicense pair.
            /// </summary>
            public const string UnableToLoadConfigurationText_Text = "AppError_UnableToLoadConfigurationText_Text";

            public const string UnableToLoadConfigurationTitle_Text = "AppError_UnableToLoadConfigurationTitle_Text";

            public const string UnableToLoginDueToUnknownError_Text = "AppError_UnableToLoginDueToUnknownError_Text";

            /// <summary>
            /// DeviceActivationGeneralErrorTitle_Text is declared before its body member
            /// DeviceActivationGeneralError_Text; order has no effect on the values.
            /// </summary>
            public const string DeviceActivationGeneralErrorTitle_Text = "AppError_DeviceActivationGeneralErrorTitle_Text";

            public const string DeviceActivationGeneralError_Text = "AppError_DeviceActivationGeneralError_Text";

            /// <summary>
            /// NoValidPosition_Text has no title member; SlowDeviceTitle_Text and SlowDevice_Text
            /// after it are declared without blank lines and form a title and body pair.
            /// </summary>
            public const string NoValidPosition_Text = "AppError_NoValidPosition_Text";
            public const string SlowDeviceTitle_Text = "AppError_SlowDeviceTitle_Text";
            public const string SlowDevice_Text = "AppError_SlowDevice_Text";
        }

        /// <summary>
        /// Keys for general settings: book cache, deleting books, error reporting and dialog
        /// buttons. DeleteAllBooks_Text and DeleteAllBooks_TextPattern differ only by their ending
        /// and are two keys. Some member names contain underscores themselves, so a value such as
        /// "AppGeneralSettings_DeleteAllBooks_Dialog_Book_Open_Text" has several underscores, and
        /// only the first one separates the group name. ButtonCancel_Text also exists in
        /// ErrorMessages under its own prefix.
        /// </summary>
        public static class AppGeneralSettings
        {
            public const string AboutGalnevoAndroid_Text = "AppGeneralSettings_AboutGalnevoAndroid_Text";

            public const string BookCache_Text = "AppGeneralSettings_BookCache_Text";

            /// <summary>
            /// ButtonCancel_Text, ButtonClose_Text and ButtonOk_Text put Button first, unlike the
            /// …Button members of other groups; the values follow these names exactly.
            /// </summary>
            public const string ButtonCancel_Text = "AppGeneralSettings_ButtonCancel_Text";

            public const string ButtonClose_Text = "AppGeneralSettings_ButtonClose_Text";

            public const string ButtonOk_Text = "AppGeneralSettings_ButtonOk_Text";

            public const string ClearBookCache_Text = "AppGeneralSettings_ClearBookCache_Text";

            /// <summary>
            /// Delete_Text also occurs in Annotation, Bookmarks and JavaScript; this value is
            /// "AppGeneralSettings_Delete_Text".
            /// </summary>
            public const string Delete_Text = "AppGeneralSettings_Delete_Text";

            public const string DeleteAllBooks_Text = "AppGeneralSettings_DeleteAllBooks_Text";

            /// <summary>
            /// Same member stem as DeleteAllBooks_Text above but a _TextPattern ending, so the two
            /// values are separate keys.
            /// </summary>
            public const string DeleteAllBooks_TextPattern = "AppGeneralSettings_DeleteAllBooks_TextPattern";

            /// <summary>
            /// DeleteAllBooks_Dialog_Text and DeleteAllBooks_Dialog_Book_Open_Text are two keys;
            /// the second extends the first's member name and is not a variant of it.
            /// </summary>
            public const string DeleteAllBooks_Dialog_Text = "AppGeneralSettings_DeleteAllBooks_Dialog_Text";

            public const string DeleteAllBooks_Dialog_Book_Open_Text = "AppGeneralSettings_DeleteAllBooks_Dialog_Book_Open_Text";

            public const string ErrorReportingDescription_Text = "AppGeneralSettings_ErrorReportingDescription_Text";

            /// <summary>
            /// ErrorReportingState_TextPattern sits beside ErrorReportingState_disabled_Text and
            /// ErrorReportingState_enabled_Text; the two state members keep disabled and enabled in
            /// lower case, and the values match that case exactly.
            /// </summary>
            public const string ErrorReportingState_TextPattern = "AppGeneralSettings_ErrorReportingState_TextPattern";

            public const string ErrorReportingState_disabled_Text = "AppGeneralSettings_ErrorReportingState_disabled_Text";

            public const string ErrorReportingState_enabled_Text = "AppGeneralSettings_ErrorReportingState_enabled_Text";

            public const string ErrorReportingTitle_Text = "AppGeneralSettings_ErrorReportingTitle_Text";

            /// <summary>
            /// ErrorReportingToggleDisabled_Text and ErrorReportingToggleEnabled_Text pair up,
            /// separate from the ToggleLabel members below.
            /// </summary>
            public const string ErrorReportingToggleDisabled_Text = "AppGeneralSettings_ErrorReportingToggleDisabled_Text";

            public const string ErrorReportingToggleEnabled_Text = "AppGeneralSettings_ErrorReportingToggleEnabled_Text";

            public const string ErrorReportingToggleLabel_Text = "AppGeneralSettings_ErrorReportingToggleLabel_Text";

            /// <summary>
            /// ErrorReportingToggleLabelAndDisable_Text and
            /// ErrorReportingToggleLabelAndDisabled_Text differ by one letter, as do the Enable and
            /// Enabled members below; each of the four is its own key.
            /// </summary>
            public const string ErrorReportingToggleLabelAndDisable_Text = "AppGeneralSettings_ErrorReportingToggleLabelAndDisable_Text";

            public const string ErrorReportingToggleLabelAndDisabled_Text = "AppGeneralSettings_ErrorReportingToggleLabelAndDisabled_Text";

            public const string ErrorReportingToggleLabelAndEnable_Text = "AppGeneralSettings_ErrorReportingToggleLabelAndEnable_Text";

            public const string ErrorReportingToggleLabelAndEnabled_Text = "AppGeneralSettings_ErrorReportingToggleLabelAndEnabled_Text";

            /// <summary>
            /// LearnMore_Text and LearnMorePageHint_Text share a stem but are separate keys.
            /// </summary>
            public const string LearnMore_Text = "AppGeneralSettings_LearnMore_Text";

            public const string LearnMorePageHint_Text = "AppGeneralSettings_LearnMorePageHint_Text";

            public const string Title_Text = "AppGeneralSettings_Title_Text";

            public const string ToggleErrorReporting_Text = "AppGeneralSettings_ToggleErrorReporting_Text";
        }

        /// <summary>
        /// Keys for a sign-in screen: credentials, help section, news and validation messages. Many
        /// member names, such as EmailLabel_Text, PasswordLabel_Text, RegisterLink_Text,
        /// RememberMeCheckbox_Text, SignInButton_Text and several Validation members, also occur in
        /// Login, but these values begin with AppLogin_, so the two groups never share a key.
        /// </summary>
        public static class AppLogin
        {
            public const string CredentialsSectionTitleLabel_Text = "AppLogin_CredentialsSectionTitleLabel_Text";

            public const string DisableExternalLogging_Text = "AppLogin_DisableExternalLogging_Text";

            public const string EmailLabel_Text = "AppLogin_EmailLabel_Text";

            public const string ForgotPasswordLink_Text = "AppLogin_ForgotPasswordLink_Text";

            public const string HelpSectionContactLink_Text = "AppLogin_HelpSectionContactLink_Text";

            /// <summary>
            /// HelpSectionDescriptionLabel_Text and HelpSectionDescriptionLabelWinRt_Text are
            /// separate keys; the second adds WinRt with a lower-case t.
            /// </summary>
            public const string HelpSectionDescriptionLabel_Text = "AppLogin_HelpSectionDescriptionLabel_Text";

            public const string HelpSectionDescriptionLabelWinRt_Text = "AppLogin_HelpSectionDescriptionLabelWinRt_Text";

            public const string HelpSectionFaqLink_Text = "AppLogin_HelpSectionFaqLink_Text";

            public const string HelpSectionTitleLabel_Text = "AppLogin_HelpSectionTitleLabel_Text";

            public const string LogoutButtonTitle_Text = "AppLogin_LogoutButtonTitle_Text";

            public const string NewsNoInternetConnection_Text = "AppLogin_NewsNoInternetConnection_Text";

            /// <summary>
            /// NewsTitleLabel_Text and NewsTitleLabelWinRT_Text are separate keys; the second
            /// writes WinRT with an upper-case T, unlike HelpSectionDescriptionLabelWinRt_Text, and
            /// each value keeps its own casing.
            /// </summary>
            public const string NewsTitleLabel_Text = "AppLogin_NewsTitleLabel_Text";

            public const string NewsTitleLabelWinRT_Text = "AppLogin_NewsTitleLabelWinRT_Text";

            /// <summary>
            /// NoInternetConnectionAutologinHint_Text and NewsNoInternetConnection_Text both
            /// concern connectivity but share no stem and are unrelated keys.
            /// </summary>
            public const string NoInternetConnectionAutologinHint_Text = "AppLogin_NoInternetConnectionAutologinHint_Text";

            public const string PasswordLabel_Text = "AppLogin_PasswordLabel_Text";

            public const string RegisterLink_Text = "AppLogin_RegisterLink_Text";

            public const string RememberMeCheckbox_Text = "AppLogin_RememberMeCheckbox_Text";

            public const string SignInButton_Text = "AppLogin_SignInButton_Text";

            public const string SignInWhileOffline_Text = "AppLogin_SignInWhileOffline_Text";

            /// <summary>
            /// ValidationEmailFormatErrorMessage_Text also occurs in ForgotPassword, Login and
            /// Registration; this value is "AppLogin_ValidationEmailFormatErrorMessage_Text".
            /// </summary>
            public const string ValidationEmailFormatErrorMessage_Text = "AppLogin_ValidationEmailFormatErrorMessage_Text";

            public const string ValidationEmailPasswordIncorrectErrorMessage_Text = "AppLogin_ValidationEmailPasswordIncorrectErrorMessage_Text";

            /// <summary>
            /// ValidationMandatoryFieldsErrorMessage_Text is the group-wide message, while
            /// ValidationPasswordMandatoryErrorMessage_Text and
            /// ValidationUserNameMandatoryErrorMessage_Text name one field each; all three are
            /// separate keys.
            /// </summary>
            public const string ValidationMandatoryFieldsErrorMessage_Text = "AppLogin_ValidationMandatoryFieldsErrorMessage_Text";

            public const string ValidationPasswordMandatoryErrorMessage_Text = "AppLogin_ValidationPasswordMandatoryErrorMessage_Text";

            public const string ValidationUnableToCheckPasswordErrorMessage_Text = "AppLogin_ValidationUnableToCheckPasswordErrorMessage_Text";

            public const string ValidationUserNameMandatoryErrorMessage_Text = "AppLogin_ValidationUserNameMandatoryErrorMessage_Text";
        }

        /// <summary>
        /// Keys for a new-book-version notice: a title, a download button, a recommendation text
        /// and a text for keeping the old version. AppReaderPageMenu.NewBookVersion_Text and
        /// AppError.NewVersionOfBookAvailableText_Text are related by name only; their values
        /// belong to those groups.
        /// </summary>
        public static class AppNewBookVersion
        {
            public const string DownloadNewVersionButton_Text = "AppNewBookVersion_DownloadNewVersionButton_Text";

            public const string NewUpdateRecommended_Text = "AppNewBookVersion_NewUpdateRecommended_Text";

            public const string Title_Text = "AppNewBookVersion_Title_Text";

            public const string WorkingWithOldVersion_Text = "AppNewBookVersion_WorkingWithOldVersion_Text";
        }

        /// <summary>
        /// Keys for a print dialog. NagText1_TextPattern, NagText2_Text and PrintButton_Text also
        /// occur in Print, whose values begin with Print_, and FontLabel_Text and
        /// FontSizeLabel_Text also occur in AppReadingSettings and Settings. The three
        /// FilterCheckbox members repeat the set in Annotation and AppAnnotationsList under this
        /// prefix.
        /// </summary>
        public static class AppPrint
        {
            public const string ChooseAnnotationsToPrintLabel_Text = "AppPrint_ChooseAnnotationsToPrintLabel_Text";

            public const string FilterCheckboxClassmates_Text = "AppPrint_FilterCheckboxClassmates_Text";

            public const string FilterCheckboxOwn_Text = "AppPrint_FilterCheckboxOwn_Text";

            public const string FilterCheckboxTrainer_Text = "AppPrint_FilterCheckboxTrainer_Text";

            /// <summary>
            /// FontLabel_Text and FontSizeLabel_Text are separate from the same-named members of
            /// AppReadingSettings and Settings; changing one group's value leaves the others
            /// unchanged.
            /// </summary>
            public const string FontLabel_Text = "AppPrint_FontLabel_Text";

            public const string FontSizeLabel_Text = "AppPrint_FontSizeLabel_Text";

            public const string GeneratePreview_Text = "AppPrint_GeneratePreview_Text";

            /// <summary>
            /// NagText1 ends in _TextPattern while NagText2_Text below ends in _Text, so the two
            /// numbered parts have different endings as well as different digits.
            /// </summary>
            public const string NagText1_TextPattern = "AppPrint_NagText1_TextPattern";

            public const string NagText2_Text = "AppPrint_NagText2_Text";

            public const string PrintButton_Text = "AppPrint_PrintButton_Text";

            public const string Title_Text = "AppPrint_Title_Text";
        }

        /// <summary>
        /// Keys for a reader page: an open-book introduction, note and bookmark actions,
        /// connectivity messages and about entries. The OpenBookIntroduction members split the
        /// introduction into Part1 and Part2, Step1 to Step4, and ShowMore and ShowLess toggles,
        /// each a key of its own. LoadingChapter_Text and HighlightsAndNotes_Text also exist in
        /// AppBusy and Annotation under their prefixes.
        /// </summary>
        public static class AppReaderPage
        {
            /// <summary>
            /// OpenBookIntroductionPart1_Text and OpenBookIntroductionPart2_Text are independent
            /// keys; the digit is part of each value.
            /// </summary>
            public const string OpenBookIntroductionPart1_Text = "AppReaderPage_OpenBookIntroductionPart1_Text";

            public const string OpenBookIntroductionPart2_Text = "AppReaderPage_OpenBookIntroductionPart2_Text";

            public const string OpenBookIntroductionShowLess_Text = "AppReaderPage_OpenBookIntroductionShowLess_Text";

            public const string OpenBookIntroductionShowMore_Text = "AppReaderPage_OpenBookIntroductionShowMore_Text";

            /// <summary>
            /// Step1 to Step4 are four separate keys with consecutive digits; a fifth step would
            /// need a new member and value, as nothing here derives them.
            /// </summary>
            public const string OpenBookIntroductionStep1_Text = "AppReaderPage_OpenBookIntroductionStep1_Text";

            public const string OpenBookIntroductionStep2_Text = "AppReaderPage_OpenBookIntroductionStep2_Text";

            public const string OpenBookIntroductionStep3_Text = "AppReaderPage_OpenBookIntroductionStep3_Text";

            public const string OpenBookIntroductionStep4_Text = "AppReaderPage_OpenBookIntroductionStep4_Text";

            public const string PositionCode_Text = "AppReaderPage_PositionCode_Text";

            public const string SaveBookmark_Text = "AppReaderPage_SaveBookmark_Text";

            /// <summary>
            /// ShareClassAndTrainer_Text, ShareNote_Text, DontShareNote_Text and KeepItPrivat_Text
            /// are four separate keys around note sharing.
            /// </summary>
            public const string ShareClassAndTrainer_Text = "AppReaderPage_ShareClassAndTrainer_Text";

            public const string ShareNote_Text = "AppReaderPage_ShareNote_Text";

            public const string GalnevoForAndroid_Text = "AppReaderPage_GalnevoForAndroid_Text";

            /// <summary>
            /// ViewAndEditNote_Text and ViewNote_Text differ by the words AndEdit and are two keys.
            /// </summary>
            public const string ViewAndEditNote_Text = "AppReaderPage_ViewAndEditNote_Text";

            public const string ViewNote_Text = "AppReaderPage_ViewNote_Text";

            public const string AboutGalnevo_Text = "AppReaderPage_AboutGalnevo_Text";

            public const string AboutThisApp_Text = "AppReaderPage_AboutThisApp_Text";

            /// <summary>
            /// AddBookmark_Text and AddBookmarkDescription_Text pair up as a label and description;
            /// SaveBookmark_Text above is a third, separate key.
            /// </summary>
            public const string AddBookmark_Text = "AppReaderPage_AddBookmark_Text";

            public const string AddBookmarkDescription_Text = "AppReaderPage_AddBookmarkDescription_Text";

            public const string Apply_Text = "AppReaderPage_Apply_Text";

            public const string BookInformation_Text = "AppReaderPage_BookInformation_Text";

            public const string Content_Text = "AppReaderPage_Content_Text";

            /// <summary>
            /// DeleteNote_Text and DeleteNoteConfirmation_Text are separate keys for the action and
            /// its confirmation.
            /// </summary>
            public const string DeleteNote_Text = "AppReaderPage_DeleteNote_Text";

            public const string DeleteNoteConfirmation_Text = "AppReaderPage_DeleteNoteConfirmation_Text";

            public const string DontShareNote_Text = "AppReaderPage_DontShareNote_Text";

            public const string Example_Text = "AppReaderPage_Example_Text";

            public const string ExternalLink_Text = "AppReaderPage_ExternalLink_Text";

            public const string GoToPosition_Text = "AppReaderPage_GoToPosition_Text";

            public const string HighlightsAndNotes_Text = "AppReaderPage_HighlightsAndNotes_Text";

            public const string IndexingBook_Text = "AppReaderPage_IndexingBook_Text";

            /// <summary>
            /// KeepItPrivat_Text keeps this exact spelling in its value, so the key is
            /// "AppReaderPage_KeepItPrivat_Text".
            /// </summary>
            public const string KeepItPrivat_Text = "AppReaderPage_KeepItPrivat_Text";

            public const string LoadingChapter_Text = "AppReaderPage_LoadingChapter_Text";

            /// <summary>
            /// NoConnectivity_Text, NoConnectivityHint_Text and NoConnectivityRetry_Text form one
            /// stem with three keys; NoInternetHint_Text below is separate from them.
            /// </summary>
            public const string NoConnectivity_Text = "AppReaderPage_NoConnectivity_Text";

            public const string NoConnectivityHint_Text = "AppReaderPage_NoConnectivityHint_Text";

            public const string NoConnectivityRetry_Text = "AppReaderPage_NoConnectivityRetry_Text";

            public const string NoInternetHint_Text = "AppReaderPage_NoInternetHint_Text";
        }

        /// <summary>
        /// Keys for a reader menu: navigation, panels, file picker, settings and sign-out. ToC_Text
        /// and TocWinRt_Text spell the stem with different casing and are separate keys.
        /// FilePickerTitle_Text also occurs in AppUIElements and AdditionalFiles_Text in BookInfo,
        /// each under its own prefix.
        /// </summary>
        public static class AppReaderPageMenu
        {
            public const string AdditionalFiles_Text = "AppReaderPageMenu_AdditionalFiles_Text";

            public const string AnnotationsList_Text = "AppReaderPageMenu_AnnotationsList_Text";

            public const string BookInfo_Text = "AppReaderPageMenu_BookInfo_Text";

            public const string Bookmarks_Text = "AppReaderPageMenu_Bookmarks_Text";

            public const string Faq_Text = "AppReaderPageMenu_Faq_Text";

            /// <summary>
            /// FilePickerFiletype_Text and FilePickerTitle_Text are two keys; FilePickerTitle_Text
            /// here is "AppReaderPageMenu_FilePickerTitle_Text", not the AppUIElements value.
            /// </summary>
            public const string FilePickerFiletype_Text = "AppReaderPageMenu_FilePickerFiletype_Text";

            public const string FilePickerTitle_Text = "AppReaderPageMenu_FilePickerTitle_Text";

            public const string GetBooksOnline_Text = "AppReaderPageMenu_GetBooksOnline_Text";

            public const string GotoButton_Text = "AppReaderPageMenu_GotoButton_Text";

            public const string NewBookVersion_Text = "AppReaderPageMenu_NewBookVersion_Text";

            /// <summary>
            /// NextChapterButton_Text and PreviousChapterButton_Text pair up; GotoButton_Text and
            /// PositionLabel_Text are separate keys beside them.
            /// </summary>
            public const string NextChapterButton_Text = "AppReaderPageMenu_NextChapterButton_Text";

            public const string OpenBook_Text = "AppReaderPageMenu_OpenBook_Text";

            public const string PositionLabel_Text = "AppReaderPageMenu_PositionLabel_Text";

            public const string PreviousChapterButton_Text = "AppReaderPageMenu_PreviousChapterButton_Text";

            public const string Print_Text = "AppReaderPageMenu_Print_Text";

            public const string PrivacyStatement_Text = "AppReaderPageMenu_PrivacyStatement_Text";

            /// <summary>
            /// ReadingSettings_Text, Settings_Text and StyleSettings_Text are three different keys,
            /// although two of the names contain the third.
            /// </summary>
            public const string ReadingSettings_Text = "AppReaderPageMenu_ReadingSettings_Text";

            public const string Search_Text = "AppReaderPageMenu_Search_Text";

            public const string Settings_Text = "AppReaderPageMenu_Settings_Text";

            public const string SignOut_Text = "AppReaderPageMenu_SignOut_Text";

            public const string GalnevoForiOS_Text = "AppReaderPageMenu_GalnevoForiOS_Text";

            public const string StyleSettings_Text = "AppReaderPageMenu_StyleSettings_Text";

            /// <summary>
            /// ToC_Text capitalises the C while TocWinRt_Text on the next member does not; each
            /// value keeps its own casing.
            /// </summary>
            public const string ToC_Text = "AppReaderPageMenu_ToC_Text";

            public const string TocWinRt_Text = "AppReaderPageMenu_TocWinRt_Text";
        }

        /// <summary>
        /// Keys for reading settings: a title and labels for font and font size. FontLabel_Text and
        /// FontSizeLabel_Text also occur in AppPrint and Settings; the AppReadingSettings_ prefix
        /// keeps these values separate from theirs.
        /// </summary>
        public static class AppReadingSettings
        {
            public const string FontLabel_Text = "AppReadingSettings_FontLabel_Text";

            public const string FontSizeLabel_Text = "AppReadingSettings_FontSizeLabel_Text";

            public const string Title_Text = "AppReadingSettings_Title_Text";
        }

        /// <summary>
        /// Keys for a registration screen. RegisterButton_Text also occurs in Login and
        /// Registration, so this value, "AppRegistration_RegisterButton_Text", is one of three
        /// distinct keys with that member name.
        /// </summary>
        public static class AppRegistration
        {
            /// <summary>
            /// EmailDoesNotMatchErrorMessage_Text is this group's only validation key; the
            /// Registration group has its own, differently named email mismatch member.
            /// </summary>
            public const string EmailDoesNotMatchErrorMessage_Text = "AppRegistration_EmailDoesNotMatchErrorMessage_Text";

            public const string RegisterButton_Text = "AppRegistration_RegisterButton_Text";

            public const string RegisterTitle_Text = "AppRegistration_RegisterTitle_Text";
        }

        /// <summary>
        /// Keys for a search panel: tabs, filters, scope and result counts. Several names, such as
        /// SearchButton_Text, ResetButton_Text, NoteResultLabel_Text, TextResultLabel_Text,
        /// SearchInLabel_Text and FilterLabel_Text, also occur in Search, but these values begin
        /// with AppSearch_. Result counts are split over three members, SearchResultsNoResult_Text,
        /// SearchResultsSingleResult_Text and SearchResultsManyResults_TextPattern.
        /// </summary>
        public static class AppSearch
        {
            public const string FilterLabel_Text = "AppSearch_FilterLabel_Text";

            /// <summary>
            /// FoundMoreResultsThenShown_TextPattern and FoundResults_TextPattern are two separate
            /// _TextPattern keys; the first is not an extension of the second.
            /// </summary>
            public const string FoundMoreResultsThenShown_TextPattern = "AppSearch_FoundMoreResultsThenShown_TextPattern";

            public const string FoundResults_TextPattern = "AppSearch_FoundResults_TextPattern";

            public const string NoteResultLabel_Text = "AppSearch_NoteResultLabel_Text";

            public const string ResetButton_Text = "AppSearch_ResetButton_Text";

            public const string ScopeFilterEntireCourse_Text = "AppSearch_ScopeFilterEntireCourse_Text";

            public const string SearchButton_Text = "AppSearch_SearchButton_Text";

            public const string SearchInLabel_Text = "AppSearch_SearchInLabel_Text";

            public const string SearchNotReady_Text = "AppSearch_SearchNotReady_Text";

            public const string SearchPhraseTextBoxWatermark_Text = "AppSearch_SearchPhraseTextBoxWatermark_Text";

            /// <summary>
            /// Only the Many member of the three SearchResults keys ends in _TextPattern; the
            /// NoResult and SingleResult members end in _Text.
            /// </summary>
            public const string SearchResultsManyResults_TextPattern = "AppSearch_SearchResultsManyResults_TextPattern";

            public const string SearchResultsNoResult_Text = "AppSearch_SearchResultsNoResult_Text";

            public const string SearchResultsSingleResult_Text = "AppSearch_SearchResultsSingleResult_Text";

            /// <summary>
            /// TabInAnnotations_Text and TabInBook_Text are the two tab keys; TypeFilterAll_Text,
            /// TypeFilterAnnotations_Text and TypeFilterText_Text below are a separate set.
            /// </summary>
            public const string TabInAnnotations_Text = "AppSearch_TabInAnnotations_Text";

            public const string TabInBook_Text = "AppSearch_TabInBook_Text";

            public const string TextResultLabel_Text = "AppSearch_TextResultLabel_Text";

            public const string Title_Text = "AppSearch_Title_Text";

            public const string TypeFilterAll_Text = "AppSearch_TypeFilterAll_Text";

            public const string TypeFilterAnnotations_Text = "AppSearch_TypeFilterAnnotations_Text";

            public const string TypeFilterText_Text = "AppSearch_TypeFilterText_Text";
        }

        /// <summary>
        /// Keys for application settings in three sets: BookCache members, ErrorReporting members
        /// and Tenant members. These ErrorReporting members differ in name and prefix from the
        /// ErrorReporting members of AppGeneralSettings, so the two groups hold separate strings.
        /// </summary>
        public static class AppSettings
        {
            /// <summary>
            /// BookCacheBooksToBeDeletedNote_Text and BookCacheBooksToBeDeletedRow_Text share a
            /// stem and differ only in their last word.
            /// </summary>
            public const string BookCacheBooksToBeDeletedNote_Text = "AppSettings_BookCacheBooksToBeDeletedNote_Text";

            public const string BookCacheBooksToBeDeletedRow_Text = "AppSettings_BookCacheBooksToBeDeletedRow_Text";

            public const string BookCacheHeadlineCachedBooksTitle_Text = "AppSettings_BookCacheHeadlineCachedBooksTitle_Text";

            public const string BookCacheHeadlineSpaceUsed_Text = "AppSettings_BookCacheHeadlineSpaceUsed_Text";

            public const string BookCacheTitle_Text = "AppSettings_BookCacheTitle_Text";

            public const string BooksAreDeleted_Text = "AppSettings_BooksAreDeleted_Text";

            public const string ErrorReportingExplanation_Text = "AppSettings_ErrorReportingExplanation_Text";

            public const string ErrorReportingHeadline_Text = "AppSettings_ErrorReportingHeadline_Text";

            /// <summary>
            /// The Tenant members cover a restart notice, current styling, a headline, two errors,
            /// an explanation and a switch button, each its own key.
            /// </summary>
            public const string TenantAppRestartNeeded_Text = "AppSettings_TenantAppRestartNeeded_Text";

            public const string TenantCurrentStyling_Text = "AppSettings_TenantCurrentStyling_Text";

            public const string TenantHeadline_Text = "AppSettings_TenantHeadline_Text";

            /// <summary>
            /// TenantInvalidError_Text and TenantNoServerConnectionError_Text are two separate
            /// error keys with no title members.
            /// </summary>
            public const string TenantInvalidError_Text = "AppSettings_TenantInvalidError_Text";

            public const string TenantNoServerConnectionError_Text = "AppSettings_TenantNoServerConnectionError_Text";

            public const string TenantStylingExplanation_Text = "AppSettings_TenantStylingExplanation_Text";

            public const string TenantSwitchButton_Text = "AppSettings_TenantSwitchButton_Text";
        }

        /// <summary>
        /// Keys for a splash screen: StartingApplicationLabel_Text and WelcomeLabel_Text.
        /// AppBusy.ApplicationStartup_Text and AppUIElements.LaunchingApp_Text have their own
        /// prefixes and are not these keys.
        /// </summary>
        public static class AppSplashScreen
        {
            public const string StartingApplicationLabel_Text = "AppSplashScreen_StartingApplicationLabel_Text";

            public const string WelcomeLabel_Text = "AppSplashScreen_WelcomeLabel_Text";
        }

        /// <summary>
        /// Keys for a table of contents panel. CollapseAllButton_Text pairs with
        /// ExpandAllButton_Text and CollapseButtonTooltip_Text with ExpandButtonTooltip_Text. The
        /// ToC group uses Headline_Text and Close_Text instead of this group's Title_Text, and its
        /// values begin with ToC_.
        /// </summary>
        public static class AppToC
        {
            public const string ScrollToCurrentPositionButton_Text = "AppToC_ScrollToCurrentPositionButton_Text";

            public const string Title_Text = "AppToC_Title_Text";

            public const string CollapseAllButton_Text = "AppToC_CollapseAllButton_Text";

            public const string CollapseButtonTooltip_Text = "AppToC_CollapseButtonTooltip_Text";

            public const string ExpandAllButton_Text = "AppToC_ExpandAllButton_Text";

            public const string ExpandButtonTooltip_Text = "AppToC_ExpandButtonTooltip_Text";
        }

        /// <summary>
        /// Keys for general interface elements. AnnotationCreatedBy_TextPattern is the one
        /// _TextPattern member; AnnotationsCloseAll_Text and AnnotationsExpandAll_Text form a pair.
        /// FilePickerTitle_Text also exists in AppReaderPageMenu, under that group's prefix.
        /// </summary>
        public static class AppUIElements
        {
            public const string AnnotationCreatedBy_TextPattern = "AppUIElements_AnnotationCreatedBy_TextPattern";

            public const string AnnotationsCloseAll_Text = "AppUIElements_AnnotationsCloseAll_Text";

            public const string AnnotationsExpandAll_Text = "AppUIElements_AnnotationsExpandAll_Text";

            public const string FilePickerTitle_Text = "AppUIElements_FilePickerTitle_Text";

            public const string LaunchingApp_Text = "AppUIElements_LaunchingApp_Text";

            /// <summary>
            /// NewsDateFormat_Text ends in _Text like its neighbours; the value is
            /// "AppUIElements_NewsDateFormat_Text".
            /// </summary>
            public const string NewsDateFormat_Text = "AppUIElements_NewsDateFormat_Text";

            /// <summary>
            /// SettingsHelpTitle_Text and SettingsTitle_Text are two keys; Title_Text and
            /// WindowTitle_Text below are two more.
            /// </summary>
            public const string SettingsHelpTitle_Text = "AppUIElements_SettingsHelpTitle_Text";

            public const string SettingsTitle_Text = "AppUIElements_SettingsTitle_Text";

            public const string ShowNotesWithin_Text = "AppUIElements_ShowNotesWithin_Text";

            public const string Title_Text = "AppUIElements_Title_Text";

            public const string WindowTitle_Text = "AppUIElements_WindowTitle_Text";
        }

        /// <summary>
        /// Keys for book detail views: note metadata, navigation tooltips, page labels and note
        /// privacy. Added_Text, By_Text and Modified_Text repeat names from AppAnnotationsList and
        /// JavaScript, and AnnotationCreatedPattern_Text also exists in JavaScript, always under
        /// each group's own prefix. The NoteAdded members cover days ago, today, yesterday and a
        /// literal, each a separate key.
        /// </summary>
        public static class BookDetails
        {
            public const string Added_Text = "BookDetails_Added_Text";

            /// <summary>
            /// The name contains Pattern but the ending is _Text, so the value is
            /// "BookDetails_AnnotationCreatedPattern_Text", not a _TextPattern key.
            /// </summary>
            public const string AnnotationCreatedPattern_Text = "BookDetails_AnnotationCreatedPattern_Text";

            public const string By_Text = "BookDetails_By_Text";

            public const string CalculatingMessage_Text = "BookDetails_CalculatingMessage_Text";

            public const string CancelNoteButton_Text = "BookDetails_CancelNoteButton_Text";

            public const string CloseOverlayOuterClickTooltip_Text = "BookDetails_CloseOverlayOuterClickTooltip_Text";

            public const string DeleteNoteButton_Text = "BookDetails_DeleteNoteButton_Text";

            public const string FilterOptionAll_Text = "BookDetails_FilterOptionAll_Text";

            public const string FilterOptionHighlights_Text = "BookDetails_FilterOptionHighlights_Text";

            public const string FilterOptionNotes_Text = "BookDetails_FilterOptionNotes_Text";

            public const string HighlightButton_Text = "BookDetails_HighlightButton_Text";

            public const string LoadingModuleTooltip_Text = "BookDetails_LoadingModuleTooltip_Text";

            public const string Modified_Text = "BookDetails_Modified_Text";

            /// <summary>
            /// The Navigation…ButtonTooltip members each name one toolbar button; each is a
            /// separate key, and nothing here groups or enumerates them.
            /// </summary>
            public const string NavigationAnnotationsAndHighlightsButtonTooltip_Text = "BookDetails_NavigationAnnotationsAndHighlightsButtonTooltip_Text";

            public const string NavigationBookInfoandAdditionalFilesButtonTooltip_Text = "BookDetails_NavigationBookInfoandAdditionalFilesButtonTooltip_Text";

            public const string NavigationBookmarkButtonTooltip_Text = "BookDetails_NavigationBookmarkButtonTooltip_Text";

            /// <summary>
            /// NavigationFitPageButtonTooltip_Text and
            /// NavigationFitPageHorizontalButtonTooltip_Text differ by the word Horizontal and are
            /// two keys.
            /// </summary>
            public const string NavigationFitPageButtonTooltip_Text = "BookDetails_NavigationFitPageButtonTooltip_Text";

            public const string NavigationFitPageHorizontalButtonTooltip_Text = "BookDetails_NavigationFitPageHorizontalButtonTooltip_Text";

            public const string NavigationLibraryButtonTooltip_Text = "BookDetails_NavigationLibraryButtonTooltip_Text";

            public const string NavigationPrintButtonTooltip_Text = "BookDetails_NavigationPrintButtonTooltip_Text";

            public const string NavigationSearchButtonTooltip_Text = "BookDetails_NavigationSearchButtonTooltip_Text";

            public const string NavigationSettingsButtonTooltip_Text = "BookDetails_NavigationSettingsButtonTooltip_Text";

            public const string NavigationTableOfContentsButtonTooltip_Text = "BookDetails_NavigationTableOfContentsButtonTooltip_Text";

            public const string NavigationZoomInButtonTooltip_Text = "BookDetails_NavigationZoomInButtonTooltip_Text";

            public const string NavigationZoomOutButtonTooltip_Text = "BookDetails_NavigationZoomOutButtonTooltip_Text";

            /// <summary>
            /// NextButtonTooltip_Text and NextPageButtonTooltip_Text are separate keys, as are
            /// PreviousButtonTooltip_Text and PreviousPageButtonTooltip_Text.
            /// </summary>
            public const string NextButtonTooltip_Text = "BookDetails_NextButtonTooltip_Text";

            public const string NextPageButtonTooltip_Text = "BookDetails_NextPageButtonTooltip_Text";

            /// <summary>
            /// NoteAddedDaysAgo_TextPattern is the one _TextPattern member of the NoteAdded set;
            /// NoteAddedtoday_Text and NoteAddedyesterday_Text keep today and yesterday in lower
            /// case.
            /// </summary>
            public const string NoteAddedDaysAgo_TextPattern = "BookDetails_NoteAddedDaysAgo_TextPattern";

            public const string NoteAddedLiteral_Text = "BookDetails_NoteAddedLiteral_Text";

            public const string NoteAddedtoday_Text = "BookDetails_NoteAddedtoday_Text";

            public const string NoteAddedyesterday_Text = "BookDetails_NoteAddedyesterday_Text";

            public const string NoteButton_Text = "BookDetails_NoteButton_Text";

            /// <summary>
            /// NotePrivacyPrivate_Text and NotePrivacyPublic_Text are the two privacy values;
            /// PrivacyInfoLiteralTooltip_Text further down also exists in Registration under that
            /// prefix.
            /// </summary>
            public const string NotePrivacyPrivate_Text = "BookDetails_NotePrivacyPrivate_Text";

            public const string NotePrivacyPublic_Text = "BookDetails_NotePrivacyPublic_Text";

            /// <summary>
            /// The PageLabel members split page labelling into GoToButton, Of, Page and Position
            /// keys; PageOfLabel_TextPattern below is a separate pattern key with a different name
            /// order.
            /// </summary>
            public const string PageLabelGoToButton_Text = "BookDetails_PageLabelGoToButton_Text";

            public const string PageLabelOf_Text = "BookDetails_PageLabelOf_Text";

            public const string PageLabelPage_Text = "BookDetails_PageLabelPage_Text";

            public const string PageLabelPosition_Text = "BookDetails_PageLabelPosition_Text";

            public const string PageOfLabel_TextPattern = "BookDetails_PageOfLabel_TextPattern";

            public const string Position_Text = "BookDetails_Position_Text";

            public const string PreviousButtonTooltip_Text = "BookDetails_PreviousButtonTooltip_Text";

            public const string PreviousPageButtonTooltip_Text = "BookDetails_PreviousPageButtonTooltip_Text";

            public const string PrivacyInfoLiteralTooltip_Text = "BookDetails_PrivacyInfoLiteralTooltip_Text";

            public const string PublicNoteAddedLiteral_Text = "BookDetails_PublicNoteAddedLiteral_Text";

            public const string SaveNoteButton_Text = "BookDetails_SaveNoteButton_Text";
        }

        /// <summary>
        /// Keys for a book information panel: descriptive captions plus download status. The
        /// Download members mostly end in _TextPattern (Cancelled, Error, Downloading, Success,
        /// DownloadTo) while DownloadHeader_Text ends in _Text. AboutThisCourse_Text also occurs in
        /// AppBookInfo, AdditionalFiles_Text in AppReaderPageMenu and ReleaseDate_Text in
        /// Bookshelf, each under its own prefix.
        /// </summary>
        public static class BookInfo
        {
            public const string AboutThisCourse_Text = "BookInfo_AboutThisCourse_Text";

            public const string Abstract_Text = "BookInfo_Abstract_Text";

            public const string AdditionalFiles_Text = "BookInfo_AdditionalFiles_Text";

            /// <summary>
            /// Author_Text, AuthorBiography_Text and AuthorList_Text are three separate keys
            /// sharing the Author stem.
            /// </summary>
            public const string Author_Text = "BookInfo_Author_Text";

            public const string AuthorBiography_Text = "BookInfo_AuthorBiography_Text";

            public const string AuthorList_Text = "BookInfo_AuthorList_Text";

            public const string Categories_Text = "BookInfo_Categories_Text";

            public const string Close_Text = "BookInfo_Close_Text";

            public const string Description_Text = "BookInfo_Description_Text";

            /// <summary>
            /// DownloadCancelled_TextPattern, DownloadError_TextPattern,
            /// DownloadSuccess_TextPattern and Downloading_TextPattern name different outcomes;
            /// each is its own key.
            /// </summary>
            public const string DownloadCancelled_TextPattern = "BookInfo_DownloadCancelled_TextPattern";

            public const string DownloadError_TextPattern = "BookInfo_DownloadError_TextPattern";

            public const string DownloadHeader_Text = "BookInfo_DownloadHeader_Text";

            public const string Downloading_TextPattern = "BookInfo_Downloading_TextPattern";

            public const string DownloadSuccess_TextPattern = "BookInfo_DownloadSuccess_TextPattern";

            /// <summary>
            /// DownloadTo_TextPattern is another pattern key in the Download set; it is unrelated
            /// by value to DownloadHeader_Text above.
            /// </summary>
            public const string DownloadTo_TextPattern = "BookInfo_DownloadTo_TextPattern";

            public const string Eula_Text = "BookInfo_Eula_Text";

            public const string FileName_Text = "BookInfo_FileName_Text";

            public const string Header_Text = "BookInfo_Header_Text";

            public const string Publisher_Text = "BookInfo_Publisher_Text";

            /// <summary>
            /// ReleaseDate_Text and YearOfPublication_Text are two separate keys;
            /// Bookshelf.ReleaseDate_Text is a third, under Bookshelf_.
            /// </summary>
            public const string ReleaseDate_Text = "BookInfo_ReleaseDate_Text";

            public const string YearOfPublication_Text = "BookInfo_YearOfPublication_Text";
        }

        /// <summary>
        /// A single-member group whose value begins with Bookmark_, singular. The Bookmarks group,
        /// plural, has a different prefix, so none of its keys start with this one's "Bookmark_"
        /// followed by an upper-case letter the same way; the two groups never share a value.
        /// </summary>
        public static class Bookmark
        {
            public const string EnterADescription_Text = "Bookmark_EnterADescription_Text";
        }

        /// <summary>
        /// Keys for bookmark handling: headline, add actions, duplicate warnings and closing.
        /// Add_Text, AddBookmark_Text and SetNewBookmark_Text are three different keys.
        /// AlreadyInUse_Text pairs with AlreadyInUseHeader_Text, while AlreadyBookmarked_Text has
        /// no header member. NoBookmarksLabel_Text also exists in AppBookmarks under that group's
        /// prefix.
        /// </summary>
        public static class Bookmarks
        {
            /// <summary>
            /// Delete_Text also occurs in Annotation, AppGeneralSettings and JavaScript; this value
            /// begins with Bookmarks_.
            /// </summary>
            public const string Delete_Text = "Bookmarks_Delete_Text";

            public const string Headline_Text = "Bookmarks_Headline_Text";

            public const string NoBookmarksLabel_Text = "Bookmarks_NoBookmarksLabel_Text";

            public const string SetNewBookmark_Text = "Bookmarks_SetNewBookmark_Text";

            public const string Add_Text = "Bookmarks_Add_Text";

            public const string AddBookmark_Text = "Bookmarks_AddBookmark_Text";

            /// <summary>
            /// AlreadyBookmarked_Text and AlreadyInUse_Text are two separate warning keys; only
            /// AlreadyInUse_Text has a matching header key.
            /// </summary>
            public const string AlreadyBookmarked_Text = "Bookmarks_AlreadyBookmarked_Text";

            public const string AlreadyInUse_Text = "Bookmarks_AlreadyInUse_Text";

            public const string AlreadyInUseHeader_Text = "Bookmarks_AlreadyInUseHeader_Text";

            public const string Close_Text = "Bookmarks_Close_Text";
        }

        /// <summary>
        /// Keys for a bookshelf page: categories, downloads, end-user licence texts, redemption
        /// codes, device limits, sorting, views and validation. Several members end in _TextPattern
        /// (BookExists, DownloadingBook, ImportBookOK, RedemptionEULACheckbox,
        /// UpdatedSetupAvailable) and MoveMultipleDescription_Html ends in _Html.
        /// NoInternetConnectionNoServerErrorMessage_Text also occurs in ErrorMessages, and
        /// CancelButton_Text in AppError and Settings, each under its own prefix.
        /// </summary>
        public static class Bookshelf
        {
            public const string AddButton_Text = "Bookshelf_AddButton_Text";

            public const string AddCategoryBar_Text = "Bookshelf_AddCategoryBar_Text";

            public const string AllCoursesCategory_Text = "Bookshelf_AllCoursesCategory_Text";

            public const string AskGoOffline_Text = "Bookshelf_AskGoOffline_Text";

            public const string BookExists_TextPattern = "Bookshelf_BookExists_TextPattern";

            /// <summary>
            /// BookUpdateHeadline_Text, BookUpdateLiteral_Text and BookUpdateSalutation_Text form
            /// one stem with three keys.
            /// </summary>
            public const string BookUpdateHeadline_Text = "Bookshelf_BookUpdateHeadline_Text";

            public const string BookUpdateLiteral_Text = "Bookshelf_BookUpdateLiteral_Text";

            public const string BookUpdateSalutation_Text = "Bookshelf_BookUpdateSalutation_Text";

            public const string CancelButton_Text = "Bookshelf_CancelButton_Text";

            public const string CancelMultipleSelect_Text = "Bookshelf_CancelMultipleSelect_Text";

            /// <summary>
            /// CategoryAlreadyExistError_Text and ConfirmDeleteCategory_Text concern categories but
            /// share no stem, so they are unrelated keys.
            /// </summary>
            public const string CategoryAlreadyExistError_Text = "Bookshelf_CategoryAlreadyExistError_Text";

            public const string ChooseEdition_Text = "Bookshelf_ChooseEdition_Text";

            public const string CodeRedemptionInfoText_Text = "Bookshelf_CodeRedemptionInfoText_Text";

            public const string ConfirmDeleteCategory_Text = "Bookshelf_ConfirmDeleteCategory_Text";

            public const string Connected_Text = "Bookshelf_Connected_Text";

            public const string CurrentlyReadingLabel_Text = "Bookshelf_CurrentlyReadingLabel_Text";

            public const string DefaultCategoryName_Text = "Bookshelf_DefaultCategoryName_Text";

            public const string DeleteButton_Text = "Bookshelf_DeleteButton_Text";

            public const string Download_Text = "Bookshelf_Download_Text";

            public const string DownloadDiskFullError_Text = "Bookshelf_DownloadDiskFullError_Text";

            public const string DownloadError_Text = "Bookshelf_DownloadError_Text";

            public const string DownloadingBook_TextPattern = "Bookshelf_DownloadingBook_TextPattern";

            public const string DownloadingUpdate_Text = "Bookshelf_DownloadingUpdate_Text";

            public const string DownloadToolTip_Text = "Bookshelf_DownloadToolTip_Text";

            public const string EditButton_Text = "Bookshelf_EditButton_Text";

            /// <summary>
            /// The EULA members cover headlines, literals, a checkbox, a link, main content, an
            /// open button and a validation message; each is a separate key with the EULA stem in
            /// upper case.
            /// </summary>
            public const string EULAAdditionalContentHeadline_Text = "Bookshelf_EULAAdditionalContentHeadline_Text";

            public const string EULAAdditionalContentLiteral_Text = "Bookshelf_EULAAdditionalContentLiteral_Text";

            public const string EULACheckbox_Text = "Bookshelf_EULACheckbox_Text";

            public const string EULAHeadline_Text = "Bookshelf_EULAHeadline_Text";

            public const string EULALink_Text = "Bookshelf_EULALink_Text";

            public const string EULALiteral_Text = "Bookshelf_EULALiteral_Text";

            public const string EULAMainContent_Text = "Bookshelf_EULAMainContent_Text";

            public const string EULAOpenEBookButton_Text = "Bookshelf_EULAOpenEBookButton_Text";

            /// <summary>
            /// EULAValidationAcceptEULAErrorMessage_Text contains EULA twice, and the value repeats
            /// the name exactly.
            /// </summary>
            public const string EULAValidationAcceptEULAErrorMessage_Text = "Bookshelf_EULAValidationAcceptEULAErrorMessage_Text";

            public const string GoOffline_Text = "Bookshelf_GoOffline_Text";

            public const string GoOnline_Text = "Bookshelf_GoOnline_Text";

            /// <summary>
            /// The RedemptionCode members are spread through the class, not declared together;
            /// grouping by stem has no effect on the values, since order does not matter for
            /// constants.
            /// </summary>
            public const string RedemptionCodeIsRequired_Text = "Bookshelf_RedemptionCodeIsRequired_Text";

            public const string RedemptionCodeLabel_Text = "Bookshelf_RedemptionCodeLabel_Text";

            public const string RedemptionCodeLiteral_Text = "Bookshelf_RedemptionCodeLiteral_Text";

            public const string RedemptionCodeSubmitButton_Text = "Bookshelf_RedemptionCodeSubmitButton_Text";

            public const string RedemptionCodeTextbox_Text = "Bookshelf_RedemptionCodeTextbox_Text";

            /// <summary>
            /// RedemptionCodeValidationEnterCodeErrorMessage_Text and
            /// RedemptionCodeValidationInvalidCodeErrorMessage_Text are separate keys for an empty
            /// code and an invalid code, and RedemptionCodeIsRequired_Text above is a third.
            /// </summary>
            public const string RedemptionCodeValidationEnterCodeErrorMessage_Text = "Bookshelf_RedemptionCodeValidationEnterCodeErrorMessage_Text";

            public const string RedemptionCodeValidationInvalidCodeErrorMessage_Text = "Bookshelf_RedemptionCodeValidationInvalidCodeErrorMessage_Text";

            public const string RedemptionEULAarvatoLink_Text = "Bookshelf_RedemptionEULAarvatoLink_Text";

            /// <summary>
            /// RedemptionEULACheckbox_TextPattern ends in _TextPattern, unlike EULACheckbox_Text
            /// above, so the two checkbox keys differ in stem and ending.
            /// </summary>
            public const string RedemptionEULACheckbox_TextPattern = "Bookshelf_RedemptionEULACheckbox_TextPattern";

            /// <summary>
            /// GridView_Text and ListView_Text below are the two view keys of this group.
            /// </summary>
            public const string GridView_Text = "Bookshelf_GridView_Text";

            public const string IAccept_Text = "Bookshelf_IAccept_Text";

            public const string IDontAccept_Text = "Bookshelf_IDontAccept_Text";

            public const string ImportBook_Text = "Bookshelf_ImportBook_Text";

            /// <summary>
            /// ImportBookError_Text, ImportBookErrorDifferentBook_Text and
            /// ImportBookErrorHeader_Text are three keys; ImportBookOK_TextPattern is the success
            /// key and ends in _TextPattern.
            /// </summary>
            public const string ImportBookError_Text = "Bookshelf_ImportBookError_Text";

            public const string ImportBookErrorDifferentBook_Text = "Bookshelf_ImportBookErrorDifferentBook_Text";

            public const string ImportBookErrorHeader_Text = "Bookshelf_ImportBookErrorHeader_Text";

            public const string ImportBookFilter_Text = "Bookshelf_ImportBookFilter_Text";

            public const string ImportBookOK_TextPattern = "Bookshelf_ImportBookOK_TextPattern";

            public const string InfoHeader_Text = "Bookshelf_InfoHeader_Text";

            public const string InternalServerError_Text = "Bookshelf_InternalServerError_Text";

            public const string ListView_Text = "Bookshelf_ListView_Text";

            /// <summary>
            /// The MaxDevices members cover buttons, a device chooser label, a dropdown value, a
            /// headline, a literal and a validation message, each a separate key.
            /// </summary>
            public const string MaxDevicesCancelButton_Text = "Bookshelf_MaxDevicesCancelButton_Text";

            public const string MaxDevicesChooseDeviceLabel_Text = "Bookshelf_MaxDevicesChooseDeviceLabel_Text";

            public const string MaxDevicesDeactivateButton_Text = "Bookshelf_MaxDevicesDeactivateButton_Text";

            public const string MaxDevicesDropDownListValue_Text = "Bookshelf_MaxDevicesDropDownListValue_Text";

            public const string MaxDevicesHeadline_Text = "Bookshelf_MaxDevicesHeadline_Text";

            public const string MaxDevicesLiteral_Text = "Bookshelf_MaxDevicesLiteral_Text";

            public const string MaxDevicesValidationSelectDeviceErrorMessage_Text = "Bookshelf_MaxDevicesValidationSelectDeviceErrorMessage_Text";

            /// <summary>
            /// Ends in _Html, unlike MoveToCategory_Text and MultipleSelect_Text near it, so its
            /// value has that ending.
            /// </summary>
            public const string MoveMultipleDescription_Html = "Bookshelf_MoveMultipleDescription_Html";

            public const string MoveToCategory_Text = "Bookshelf_MoveToCategory_Text";

            public const string MultipleSelect_Text = "Bookshelf_MultipleSelect_Text";

            public const string NextStepButton_Text = "Bookshelf_NextStepButton_Text";

            /// <summary>
            /// Shares its member name with
            /// ErrorMessages.NoInternetConnectionNoServerErrorMessage_Text; this value starts with
            /// Bookshelf_.
            /// </summary>
            public const string NoInternetConnectionNoServerErrorMessage_Text = "Bookshelf_NoInternetConnectionNoServerErrorMessage_Text";

            public const string PageTitle_Text = "Bookshelf_PageTitle_Text";

            public const string QuestionHeader_Text = "Bookshelf_QuestionHeader_Text";

            public const string ReadOnline_Text = "Bookshelf_ReadOnline_Text";

            public const string RecentlyUpdatedLabel_Text = "Bookshelf_RecentlyUpdatedLabel_Text";

            public const string Reconnected_Text = "Bookshelf_Reconnected_Text";

            /// <summary>
            /// RedemptionCodeAlreadyUsed_Text and RedemptionCodeCourseAlreadyBought_Text are two
            /// distinct failure keys.
            /// </summary>
            public const string RedemptionCodeAlreadyUsed_Text = "Bookshelf_RedemptionCodeAlreadyUsed_Text";

            public const string RedemptionCodeCourseAlreadyBought_Text = "Bookshelf_RedemptionCodeCourseAlreadyBought_Text";

            public const string RedemptionCodeHeadline_Text = "Bookshelf_RedemptionCodeHeadline_Text";

            public const string RedemptionCodeInfoButton_Text = "Bookshelf_RedemptionCodeInfoButton_Text";

            public const string RedemptionEULAMicrosoftLink_Text = "Bookshelf_RedemptionEULAMicrosoftLink_Text";

            public const string ReleaseDate_Text = "Bookshelf_ReleaseDate_Text";

            public const string SaveButton_Text = "Bookshelf_SaveButton_Text";

            /// <summary>
            /// SortAuthorName_Text, SortBookTitle_Text and SortByShortName_Text are option keys,
            /// and SortLibraryLabel_Text is the label key for them.
            /// </summary>
            public const string SortAuthorName_Text = "Bookshelf_SortAuthorName_Text";

            public const string SortBookTitle_Text = "Bookshelf_SortBookTitle_Text";

            public const string SortByShortName_Text = "Bookshelf_SortByShortName_Text";

            public const string SortLibraryLabel_Text = "Bookshelf_SortLibraryLabel_Text";

            public const string StarterManualLabel_Text = "Bookshelf_StarterManualLabel_Text";

            /// <summary>
            /// Step1Headline_Text and Step2Headline_Text are independent keys; the digit is part of
            /// each value.
            /// </summary>
            public const string Step1Headline_Text = "Bookshelf_Step1Headline_Text";

            public const string Step2Headline_Text = "Bookshelf_Step2Headline_Text";

            public const string Synchronizing_Text = "Bookshelf_Synchronizing_Text";

            public const string TakeTourButton_Text = "Bookshelf_TakeTourButton_Text";

            public const string TooManyDownloads_Text = "Bookshelf_TooManyDownloads_Text";

            /// <summary>
            /// UpdatedSetupAvailable_TextPattern pairs with UpdatedSetupAvailableHeader_Text, which
            /// ends in _Text.
            /// </summary>
            public const string UpdatedSetupAvailable_TextPattern = "Bookshelf_UpdatedSetupAvailable_TextPattern";

            public const string UpdatedSetupAvailableHeader_Text = "Bookshelf_UpdatedSetupAvailableHeader_Text";

            public const string UpdateLabel_Text = "Bookshelf_UpdateLabel_Text";

            /// <summary>
            /// ValidationCategoryNameAllowedCharactersErrorMessage_Text and
            /// ValidationCategoryNameMaxCharactersErrorMessage_Text are separate keys for two
            /// different category-name checks.
            /// </summary>
            public const string ValidationCategoryNameAllowedCharactersErrorMessage_Text = "Bookshelf_ValidationCategoryNameAllowedCharactersErrorMessage_Text";

            public const string ValidationCategoryNameMaxCharactersErrorMessage_Text = "Bookshelf_ValidationCategoryNameMaxCharactersErrorMessage_Text";

            public const string YourCategoriesCapture_Text = "Bookshelf_YourCategoriesCapture_Text";
        }

        /// <summary>
        /// Keys for captcha validation messages: NotMatchedCharactersErrorMessage_Text,
        /// PleaseRetypeCharactersFromPictureErrorMessage_Text and
        /// RetypingCharactersFromPictureErrorMessage_Text. The last two differ only in the words
        /// Please and Retype versus Retyping, and each is its own key.
        /// </summary>
        public static class Captcha
        {
            public const string NotMatchedCharactersErrorMessage_Text = "Captcha_NotMatchedCharactersErrorMessage_Text";

            public const string PleaseRetypeCharactersFromPictureErrorMessage_Text = "Captcha_PleaseRetypeCharactersFromPictureErrorMessage_Text";

            public const string RetypingCharactersFromPictureErrorMessage_Text = "Captcha_RetypingCharactersFromPictureErrorMessage_Text";
        }

        /// <summary>
        /// Keys for a password change flow: input boxes, buttons, headlines, a success text and an
        /// invalid-link message. ReSetPasswordLiteral_HtmlPattern ends in _HtmlPattern while the
        /// rest end in _Text. Close_Text and SubmitButton_Text also occur in other groups, each
        /// under its own prefix.
        /// </summary>
        public static class ChangePassword
        {
            public const string Close_Text = "ChangePassword_Close_Text";

            public const string ConfirmPasswordTextbox_Text = "ChangePassword_ConfirmPasswordTextbox_Text";

            /// <summary>
            /// ContinueButton_Text and SubmitButton_Text are two button keys; neither stands in for
            /// the other.
            /// </summary>
            public const string ContinueButton_Text = "ChangePassword_ContinueButton_Text";

            public const string ErrorOccuredWhileChangingPasswordMessage_Text = "ChangePassword_ErrorOccuredWhileChangingPasswordMessage_Text";

            /// <summary>
            /// Headline_Text and SuccessHeadline_Text are separate keys; SuccessLiteral_Text pairs
            /// with the success headline.
            /// </summary>
            public const string Headline_Text = "ChangePassword_Headline_Text";

            public const string NewPasswordTextbox_Text = "ChangePassword_NewPasswordTextbox_Text";

            /// <summary>
            /// ReSetPasswordLiteral_HtmlPattern capitalises the S in ReSet and ends in
            /// _HtmlPattern; the value keeps both.
            /// </summary>
            public const string ReSetPasswordLiteral_HtmlPattern = "ChangePassword_ReSetPasswordLiteral_HtmlPattern";

            public const string SubmitButton_Text = "ChangePassword_SubmitButton_Text";

            public const string SuccessHeadline_Text = "ChangePassword_SuccessHeadline_Text";

            public const string SuccessLiteral_Text = "ChangePassword_SuccessLiteral_Text";

            public const string ValidationInvalidChangePWLinkErrorMessage_Text = "ChangePassword_ValidationInvalidChangePWLinkErrorMessage_Text";
        }

        /// <summary>
        /// A single-member group holding VersionNotSupported_Text under the ClientMessaging prefix;
        /// AppError has its own outdated-reader keys with different names.
        /// </summary>
        public static class ClientMessaging
        {
            public const string VersionNotSupported_Text = "ClientMessaging_VersionNotSupported_Text";
        }

        /// <summary>
        /// Keys for a code-redeemed email. SubjectHeadline_Text, MailTitle_Text and
        /// SignatureLiteral_Html also occur in ForgottenPasswordEmail, and SubjectHeadline_Text in
        /// RegistrationEmail, each under its own prefix. RedemptionRequestLiteral1_Text and
        /// RedemptionRequestLiteral2_Text are two separate keys; SignatureLiteral_Html ends in
        /// _Html.
        /// </summary>
        public static class CodeRedeemedEmail
        {
            public const string CourseNumberAndCourseTitleHyperLink_Text = "CodeRedeemedEmail_CourseNumberAndCourseTitleHyperLink_Text";

            public const string EnjoyLiteral_Text = "CodeRedeemedEmail_EnjoyLiteral_Text";

            public const string MailTitle_Text = "CodeRedeemedEmail_MailTitle_Text";

            public const string RedemptionRequestHyperLink_Text = "CodeRedeemedEmail_RedemptionRequestHyperLink_Text";

            /// <summary>
            /// The digits make RedemptionRequestLiteral1_Text and RedemptionRequestLiteral2_Text
            /// two independent keys.
            /// </summary>
            public const string RedemptionRequestLiteral1_Text = "CodeRedeemedEmail_RedemptionRequestLiteral1_Text";

            public const string RedemptionRequestLiteral2_Text = "CodeRedeemedEmail_RedemptionRequestLiteral2_Text";

            /// <summary>
            /// Ends in _Html, unlike the other members here;
            /// ForgottenPasswordEmail.SignatureLiteral_Html holds a different value with the same
            /// ending.
            /// </summary>
            public const string SignatureLiteral_Html = "CodeRedeemedEmail_SignatureLiteral_Html";

            public const string SubjectHeadline_Text = "CodeRedeemedEmail_SubjectHeadline_Text";
        }

        /// <summary>
        /// Keys with the Common prefix: ApplicationName_Text, ApplyingChangesPleaseWait_Text,
        /// InvalidCharacters_Text and LoadingPleaseWait_Text. The name Common does not make them
        /// shared with other groups; they are ordinary keys like the rest.
        /// </summary>
        public static class Common
        {
            public const string ApplicationName_Text = "Common_ApplicationName_Text";

            public const string ApplyingChangesPleaseWait_Text = "Common_ApplyingChangesPleaseWait_Text";

            public const string InvalidCharacters_Text = "Common_InvalidCharacters_Text";

            public const string LoadingPleaseWait_Text = "Common_LoadingPleaseWait_Text";
        }

        /// <summary>
        /// A single-member group holding Contact_PageTitle_Text. ContactPage also has a
        /// PageTitle_Text, whose value is "ContactPage_PageTitle_Text", so the two groups give two
        /// different keys.
        /// </summary>
        public static class Contact
        {
            public const string PageTitle_Text = "Contact_PageTitle_Text";
        }

        /// <summary>
        /// Keys for a contact page: region addresses, working hours, headlines, a country dropdown
        /// and a submit button. The Country…DropdownList members embed a letter code in the name,
        /// so CountryCHDEDropdownList_Text holds "ContactPage_CountryCHDEDropdownList_Text".
        /// Addresses end in _Html, while working-hours members mix _Html and _Text endings. The
        /// members are not in alphabetical order, which has no effect on constant values.
        /// </summary>
        public static class ContactPage
        {
            /// <summary>
            /// The …Address_Html members all end in _Html; the addresses are declared in several
            /// places in the class, not together.
            /// </summary>
            public const string BrazilAddress_Html = "ContactPage_BrazilAddress_Html";

            /// <summary>
            /// ChinaSingWorkingHours_Html and ChinaWorkingHours_Html are separate keys, and both
            /// end in _Html.
            /// </summary>
            public const string ChinaSingWorkingHours_Html = "ContactPage_ChinaSingWorkingHours_Html";

            public const string ChinaWorkingHours_Html = "ContactPage_ChinaWorkingHours_Html";

            public const string ContactAndFeedbackHeadline_Text = "ContactPage_ContactAndFeedbackHeadline_Text";

            public const string ContactAndFeedbackLiteral_Text = "ContactPage_ContactAndFeedbackLiteral_Text";

            public const string ContactEmailHeadline_Text = "ContactPage_ContactEmailHeadline_Text";

            public const string ContactHeadline_Text = "ContactPage_ContactHeadline_Text";

            public const string ContactLiteral_Text = "ContactPage_ContactLiteral_Text";

            /// <summary>
            /// Country codes here run from AE to ZA in one block, with further codes (DE to NP)
            /// declared later in the class; a maintainer looking for one code has to search both
            /// places.
            /// </summary>
            public const string CountryAEDropdownList_Text = "ContactPage_CountryAEDropdownList_Text";

            public const string CountryAGDropdownList_Text = "ContactPage_CountryAGDropdownList_Text";

            public const string CountryAIDropdownList_Text = "ContactPage_CountryAIDropdownList_Text";

            public const string CountryANDropdownList_Text = "ContactPage_CountryANDropdownList_Text";

            public const string CountryARDropdownList_Text = "ContactPage_CountryARDropdownList_Text";

            public const string CountryATDropdownList_Text = "ContactPage_CountryATDropdownList_Text";

            public const string CountryAUDropdownList_Text = "ContactPage_CountryAUDropdownList_Text";

            public const string CountryAWDropdownList_Text = "ContactPage_CountryAWDropdownList_Text";

            public const string CountryBBDropdownList_Text = "ContactPage_CountryBBDropdownList_Text";

            public const string CountryBDDropdownList_Text = "ContactPage_CountryBDDropdownList_Text";

            public const string CountryBEDropdownList_Text = "ContactPage_CountryBEDropdownList_Text";

            public const string CountryBLDropdownList_Text = "ContactPage_CountryBLDropdownList_Text";

            public const string CountryBMDropdownList_Text = "ContactPage_CountryBMDropdownList_Text";

            public const string CountryBNDropdownList_Text = "ContactPage_CountryBNDropdownList_Text";

            public const string CountryBODropdownList_Text = "ContactPage_CountryBODropdownList_Text";

            public const string CountryBRDropdownList_Text = "ContactPage_CountryBRDropdownList_Text";

            public const string CountryBSDropdownList_Text = "ContactPage_CountryBSDropdownList_Text";

            public const string CountryBZDropdownList_Text = "ContactPage_CountryBZDropdownList_Text";

            public const string CountryCADropdownList_Text = "ContactPage_CountryCADropdownList_Text";

            /// <summary>
            /// CountryCHDEDropdownList_Text and CountryCHFRDropdownList_Text carry four-letter
            /// codes, unlike the two-letter codes around them, and each is its own key.
            /// </summary>
            public const string CountryCHDEDropdownList_Text = "ContactPage_CountryCHDEDropdownList_Text";

            public const string CountryCHFRDropdownList_Text = "ContactPage_CountryCHFRDropdownList_Text";

            public const string CountryCLDropdownList_Text = "ContactPage_CountryCLDropdownList_Text";

            public const string CountryCNDropdownList_Text = "ContactPage_CountryCNDropdownList_Text";

            public const string CountryCODropdownList_Text = "ContactPage_CountryCODropdownList_Text";

            public const string CountryCRDropdownList_Text = "ContactPage_CountryCRDropdownList_Text";

            public const string CountryNZDropdownList_Text = "ContactPage_CountryNZDropdownList_Text";

            public const string CountryPADropdownList_Text = "ContactPage_CountryPADropdownList_Text";

            public const string CountryPEDropdownList_Text = "ContactPage_CountryPEDropdownList_Text";

            public const string CountryPGDropdownList_Text = "ContactPage_CountryPGDropdownList_Text";

            public const string CountryPHDropdownList_Text = "ContactPage_CountryPHDropdownList_Text";

            public const string CountryPLDropdownList_Text = "ContactPage_CountryPLDropdownList_Text";

            public const string CountryPRDropdownList_Text = "ContactPage_CountryPRDropdownList_Text";

            public const string CountryPTDropdownList_Text = "ContactPage_CountryPTDropdownList_Text";

            public const string CountryPYDropdownList_Text = "ContactPage_CountryPYDropdownList_Text";

            public const string CountryRUDropdownList_Text = "ContactPage_CountryRUDropdownList_Text";

            public const string CountrySBDropdownList_Text = "ContactPage_CountrySBDropdownList_Text";

            public const string CountrySEDropdownList_Text = "ContactPage_CountrySEDropdownList_Text";

            public const string CountrySGDropdownList_Text = "ContactPage_CountrySGDropdownList_Text";

            public const string CountrySRDropdownList_Text = "ContactPage_CountrySRDropdownList_Text";

            public const string CountrySVDropdownList_Text = "ContactPage_CountrySVDropdownList_Text";

            public const string CountryTCDropdownList_Text = "ContactPage_CountryTCDropdownList_Text";

            public const string CountryTHDropdownList_Text = "ContactPage_CountryTHDropdownList_Text";

            public const string CountryTTDropdownList_Text = "ContactPage_CountryTTDropdownList_Text";

            public const string CountryTWDropdownList_Text = "ContactPage_CountryTWDropdownList_Text";

            /// <summary>
            /// CountryUKDropdownList_Text uses the letters UK; the value copies them as written.
            /// </summary>
            public const string CountryUKDropdownList_Text = "ContactPage_CountryUKDropdownList_Text";

            public const string CountryUSDropdownList_Text = "ContactPage_CountryUSDropdownList_Text";

            public const string CountryUYDropdownList_Text = "ContactPage_CountryUYDropdownList_Text";

            public const string CountryVCDropdownList_Text = "ContactPage_CountryVCDropdownList_Text";

            public const string CountryVEDropdownList_Text = "ContactPage_CountryVEDropdownList_Text";

            public const string CountryVGDropdownList_Text = "ContactPage_CountryVGDropdownList_Text";

            public const string CountryVIDropdownList_Text = "ContactPage_CountryVIDropdownList_Text";

            public const string CountryVNDropdownList_Text = "ContactPage_CountryVNDropdownList_Text";

            public const string CountryVUDropdownList_Text = "ContactPage_CountryVUDropdownList_Text";

            public const string CountryZADropdownList_Text = "ContactPage_CountryZADropdownList_Text";

            public const string EmailHeadline_Text = "ContactPage_EmailHeadline_Text";

            public const string EmeaAddress_Html = "ContactPage_EmeaAddress_Html";

            /// <summary>
            /// EmeaWorkingHours_Text ends in _Text while EmeaAddress_Html above ends in _Html, so
            /// the region's address and hours keys have different endings.
            /// </summary>
            public const string EmeaWorkingHours_Text = "ContactPage_EmeaWorkingHours_Text";

            public const string Headline_Text = "ContactPage_Headline_Text";

            public const string IndiaAddress_Html = "ContactPage_IndiaAddress_Html";

            public const string IndiaWorkingHours_Html = "ContactPage_IndiaWorkingHours_Html";

            public const string AddressHeadline_Text = "ContactPage_AddressHeadline_Text";

            /// <summary>
            /// AmericaWorkingHours_Html ends in _Html, while UsaCanadaWorkingHours_Text further
            /// down ends in _Text; these are two separate keys.
            /// </summary>
            public const string AmericaWorkingHours_Html = "ContactPage_AmericaWorkingHours_Html";

            public const string AustraliaAddress_Html = "ContactPage_AustraliaAddress_Html";

            public const string AustraliaWorkingHours_Html = "ContactPage_AustraliaWorkingHours_Html";

            public const string CountryDEDropdownList_Text = "ContactPage_CountryDEDropdownList_Text";

            public const string CountryDKDropdownList_Text = "ContactPage_CountryDKDropdownList_Text";

            public const string CountryDMDropdownList_Text = "ContactPage_CountryDMDropdownList_Text";

            public const string CountryDODropdownList_Text = "ContactPage_CountryDODropdownList_Text";

            public const string CountryECDropdownList_Text = "ContactPage_CountryECDropdownList_Text";

            public const string CountryESDropdownList_Text = "ContactPage_CountryESDropdownList_Text";

            public const string CountryFIDropdownList_Text = "ContactPage_CountryFIDropdownList_Text";

            public const string CountryFJDropdownList_Text = "ContactPage_CountryFJDropdownList_Text";

            public const string CountryFRDropdownList_Text = "ContactPage_CountryFRDropdownList_Text";

            public const string CountryGDDropdownList_Text = "ContactPage_CountryGDDropdownList_Text";

            public const string CountryGFDropdownList_Text = "ContactPage_CountryGFDropdownList_Text";

            public const string CountryGPDropdownList_Text = "ContactPage_CountryGPDropdownList_Text";

            public const string CountryGSDropdownList_Text = "ContactPage_CountryGSDropdownList_Text";

            public const string CountryGTDropdownList_Text = "ContactPage_CountryGTDropdownList_Text";

            public const string CountryGUDropdownList_Text = "ContactPage_CountryGUDropdownList_Text";

            /// <summary>
            /// CountryHeadline_Text sits among the Country…DropdownList members but is not one of
            /// them: its value has no DropdownList ending.
            /// </summary>
            public const string CountryHeadline_Text = "ContactPage_CountryHeadline_Text";

            public const string CountryHKDropdownList_Text = "ContactPage_CountryHKDropdownList_Text";

            public const string CountryHNDropdownList_Text = "ContactPage_CountryHNDropdownList_Text";

            public const string CountryHTDropdownList_Text = "ContactPage_CountryHTDropdownList_Text";

            public const string CountryIDDropdownList_Text = "ContactPage_CountryIDDropdownList_Text";

            public const string CountryIEDropdownList_Text = "ContactPage_CountryIEDropdownList_Text";

            public const string CountryILDropdownList_Text = "ContactPage_CountryILDropdownList_Text";

            public const string CountryINDropdownList_Text = "ContactPage_CountryINDropdownList_Text";

            /// <summary>
            /// CountryINTDropdownList_Text carries a three-letter code, unlike
            /// CountryINDropdownList_Text above; the two values differ by that one letter.
            /// </summary>
            public const string CountryINTDropdownList_Text = "ContactPage_CountryINTDropdownList_Text";

            public const string CountryITDropdownList_Text = "ContactPage_CountryITDropdownList_Text";

            public const string CountryJMDropdownList_Text = "ContactPage_CountryJMDropdownList_Text";

            public const string CountryJPDropdownList_Text = "ContactPage_CountryJPDropdownList_Text";

            public const string CountryKHDropdownList_Text = "ContactPage_CountryKHDropdownList_Text";

            public const string CountryKNDropdownList_Text = "ContactPage_CountryKNDropdownList_Text";

            public const string CountryKRDropdownList_Text = "ContactPage_CountryKRDropdownList_Text";

            public const string CountryKYDropdownList_Text = "ContactPage_CountryKYDropdownList_Text";

            public const string CountryLCDropdownList_Text = "ContactPage_CountryLCDropdownList_Text";

            public const string CountryLKDropdownList_Text = "ContactPage_CountryLKDropdownList_Text";

            public const string CountryMADropdownList_Text = "ContactPage_CountryMADropdownList_Text";

            public const string CountryMMDropdownList_Text = "ContactPage_CountryMMDropdownList_Text";

            public const string CountryMODropdownList_Text = "ContactPage_CountryMODropdownList_Text";

            public const string CountryMQDropdownList_Text = "ContactPage_CountryMQDropdownList_Text";

            public const string CountryMSDropdownList_Text = "ContactPage_CountryMSDropdownList_Text";

            public const string CountryMVDropdownList_Text = "ContactPage_CountryMVDropdownList_Text";

            public const string CountryMXDropdownList_Text = "ContactPage_CountryMXDropdownList_Text";

            public const string CountryMYDropdownList_Text = "ContactPage_CountryMYDropdownList_Text";

            public const string CountryNCDropdownList_Text = "ContactPage_CountryNCDropdownList_Text";

            public const string CountryNIDropdownList_Text = "ContactPage_CountryNIDropdownList_Text";

            public const string CountryNLDropdownList_Text = "ContactPage_CountryNLDropdownList_Text";

            public const string CountryNODropdownList_Text = "ContactPage_CountryNODropdownList_Text";

            public const string CountryNPDropdownList_Text = "ContactPage_CountryNPDropdownList_Text";

            public const string JapanAddress_Html = "ContactPage_JapanAddress_Html";

            public const string JapanWorkingHours_Html = "ContactPage_JapanWorkingHours_Html";

            /// <summary>
            /// Literal_Text is this group's general text key, separate from ContactLiteral_Text and
            /// ContactAndFeedbackLiteral_Text above.
            /// </summary>
            public const string Literal_Text = "ContactPage_Literal_Text";

            public const string MarketPlaceQueryLink_Text = "ContactPage_MarketPlaceQueryLink_Text";

            public const string NewZealandAddress_Html = "ContactPage_NewZealandAddress_Html";

            public const string PageTitle_Text = "ContactPage_PageTitle_Text";

            public const string PhoneHeadline_Text = "ContactPage_PhoneHeadline_Text";

            /// <summary>
            /// SelectCountryDropdownList_Text is the chooser's own key; it does not follow the
            /// Country…DropdownList form, since Select precedes Country.
            /// </summary>
            public const string SelectCountryDropdownList_Text = "ContactPage_SelectCountryDropdownList_Text";

            public const string SelectCountryExplanationLiteral_Text = "ContactPage_SelectCountryExplanationLiteral_Text";

            public const string SingapurAddress_Html = "ContactPage_SingapurAddress_Html";

            public const string SubjectLineHeadline_Text = "ContactPage_SubjectLineHeadline_Text";

            public const string SubmitButton_Text = "ContactPage_SubmitButton_Text";

            public const string TaiwanAddress_Html = "ContactPage_TaiwanAddress_Html";

            public const string TaiwanWorkingHours_Html = "ContactPage_TaiwanWorkingHours_Html";

            public const string UsaAddress_Html = "ContactPage_UsaAddress_Html";

            /// <summary>
            /// UsaCanadaWorkingHours_Text ends in _Text while UsaAddress_Html ends in _Html.
            /// </summary>
            public const string UsaCanadaWorkingHours_Text = "ContactPage_UsaCanadaWorkingHours_Text";

            public const string YourQuestionHeadline_Text = "ContactPage_YourQuestionHeadline_Text";
        }

        /// <summary>
        /// Keys for device deactivation results, Error_Text and Success_Text. The same member names
        /// occur in ActivationOverlay and DeactivationOverlay, and Success_Text also in Activation,
        /// but these values begin with Deactivation_, so Deactivation.Error_Text is
        /// "Deactivation_Error_Text".
        /// </summary>
        public static class Deactivation
        {
            public const string Error_Text = "Deactivation_Error_Text";

            public const string Success_Text = "Deactivation_Success_Text";
        }

        /// <summary>
        /// Keys for a deactivation overlay: buttons, two intro literals, result texts and an
        /// activated-devices header. DeactivationIntroLiteral1_Text and
        /// DeactivationIntroLiteral2_Text are two separate keys, mirroring the two intro literals
        /// of ActivationOverlay under a different prefix.
        /// </summary>
        public static class DeactivationOverlay
        {
            public const string DeactivateDeviceButton_Text = "DeactivationOverlay_DeactivateDeviceButton_Text";

            public const string DeactivateDeviceCancelButton_Text = "DeactivationOverlay_DeactivateDeviceCancelButton_Text";

            public const string DeactivationIntroLiteral1_Text = "DeactivationOverlay_DeactivationIntroLiteral1_Text";

            public const string DeactivationIntroLiteral2_Text = "DeactivationOverlay_DeactivationIntroLiteral2_Text";

            public const string Error_Text = "DeactivationOverlay_Error_Text";

            public const string Success_Text = "DeactivationOverlay_Success_Text";

            /// <summary>
            /// ActivatedDevicesHeader_Text is declared after the result members; order has no
            /// effect on its value.
            /// </summary>
            public const string ActivatedDevicesHeader_Text = "DeactivationOverlay_ActivatedDevicesHeader_Text";
        }

        /// <summary>
        /// Keys for a download page. Header_Html and SubHeader_Html end in _Html, and
        /// SubHeader_Text shares the SubHeader stem with a _Text ending, so the two SubHeader
        /// members are separate keys. FaqHint_HtmlPattern ends in _HtmlPattern. Win7_Html and
        /// WinVista_Html end in _Html while Win8_Text ends in _Text. AvailableFor_Text and
        /// PageTitle_Text also exist in Login under that group's prefix.
        /// </summary>
        public static class Download
        {
            public const string AndroidDevices_Text = "Download_AndroidDevices_Text";

            public const string AvailableFor_Text = "Download_AvailableFor_Text";

            public const string DownloadButton_Text = "Download_DownloadButton_Text";

            /// <summary>
            /// The only _HtmlPattern member of this group.
            /// </summary>
            public const string FaqHint_HtmlPattern = "Download_FaqHint_HtmlPattern";

            public const string Header_Html = "Download_Header_Html";

            public const string InformationContent_Text = "Download_InformationContent_Text";

            public const string InformationHeader_Text = "Download_InformationHeader_Text";

            public const string IosDevices_Text = "Download_IosDevices_Text";

            public const string PageTitle_Text = "Download_PageTitle_Text";

            /// <summary>
            /// SubHeader_Html and SubHeader_Text differ only by ending and resolve to
            /// "Download_SubHeader_Html" and "Download_SubHeader_Text".
            /// </summary>
            public const string SubHeader_Html = "Download_SubHeader_Html";

            public const string SubHeader_Text = "Download_SubHeader_Text";

            /// <summary>
            /// SubHeaderAndroid_Text, SubHeaderIos_Text, SubHeaderWin7Vista_Text and
            /// SubHeaderWin8_Text are platform-specific keys separate from the plain SubHeader
            /// members.
            /// </summary>
            public const string SubHeaderAndroid_Text = "Download_SubHeaderAndroid_Text";

            public const string SubHeaderIos_Text = "Download_SubHeaderIos_Text";

            public const string SubHeaderWin7Vista_Text = "Download_SubHeaderWin7Vista_Text";

            public const string SubHeaderWin8_Text = "Download_SubHeaderWin8_Text";

            public const string TeaserHeaderAndroidApp_Text = "Download_TeaserHeaderAndroidApp_Text";

            public const string TeaserHeaderNewMobileApps_Text = "Download_TeaserHeaderNewMobileApps_Text";

            /// <summary>
            /// Win7_Html, Win8_Text and WinVista_Html do not share an ending; each value keeps its
            /// own.
            /// </summary>
            public const string Win7_Html = "Download_Win7_Html";

            public const string Win8_Text = "Download_Win8_Text";

            public const string WinVista_Html = "Download_WinVista_Html";
        }

        public static class Dummy
        {
            public const string ForSetupTool_Text = "Dummy_ForSetupTool_Text";
        }

        /// <summary>
        /// Keys with the singular ErrorMessage prefix. ErrorMessages, plural, also has
        /// LicenseDeactivatedHeader_Text and RedemptionCodeDeactivated_Text, but those values begin
        /// with "ErrorMessages_", so ErrorMessage.RedemptionCodeDeactivated_Text and
        /// ErrorMessages.RedemptionCodeDeactivated_Text are two strings. LicenseDeactivated_Text
        /// pairs with LicenseDeactivatedHeader_Text in this group.
        /// </summary>
        public static class ErrorMessage
        {
            /// <summary>
            /// IE7PrintingNoSupport_Text and IE7PrintingUpgrade_Text share a stem and differ in
            /// their last word.
            /// </summary>
            public const string IE7PrintingNoSupport_Text = "ErrorMessage_IE7PrintingNoSupport_Text";

            public const string IE7PrintingUpgrade_Text = "ErrorMessage_IE7PrintingUpgrade_Text";

            public const string LicenseDeactivated_Text = "ErrorMessage_LicenseDeactivated_Text";

            public const string LicenseDeactivatedHeader_Text = "ErrorMessage_LicenseDeactivatedHeader_Text";

            public const string RedemptionCodeDeactivated_Text = "ErrorMessage_RedemptionCodeDeactivated_Text";
        }

        /// <summary>
        /// Keys with the plural ErrorMessages prefix: dialog buttons, session messages, side panel
        /// messages, window size messages and general error texts. ButtonCancel_Text and
        /// Cancel_Text are two separate keys, and ButtonOK_Text uses upper-case OK while
        /// AppGeneralSettings.ButtonOk_Text does not. NoInternetConnectionNoServerErrorMessage_Text
        /// also occurs in Bookshelf under that prefix.
        /// </summary>
        public static class ErrorMessages
        {
            public const string NoLicense_Text = "ErrorMessages_NoLicense_Text";

            public const string NoMobileSupportes_Text = "ErrorMessages_NoMobileSupportes_Text";

            public const string OldInternetExplorer_Text = "ErrorMessages_OldInternetExplorer_Text";

            public const string RedemptionCodeDeactivated_Text = "ErrorMessages_RedemptionCodeDeactivated_Text";

            public const string SaveToFile_Text = "ErrorMessages_SaveToFile_Text";

            public const string SendErrorReport_Text = "ErrorMessages_SendErrorReport_Text";

            public const string SendExceptionsHome_Text = "ErrorMessages_SendExceptionsHome_Text";

            /// <summary>
            /// SessionExpired_Text, SessionExpiredErrorCode_Text and SessionLost_Text are three
            /// separate keys.
            /// </summary>
            public const string SessionExpired_Text = "ErrorMessages_SessionExpired_Text";

            public const string SessionExpiredErrorCode_Text = "ErrorMessages_SessionExpiredErrorCode_Text";

            public const string SessionLost_Text = "ErrorMessages_SessionLost_Text";

            /// <summary>
            /// SidePanel_NoContent_Text and SidePanel_NoFilter_Text contain an underscore inside
            /// the member name, so their values have one more underscore than most; only the first
            /// underscore follows the group name.
            /// </summary>
            public const string SidePanel_NoContent_Text = "ErrorMessages_SidePanel_NoContent_Text";

            public const string SidePanel_NoFilter_Text = "ErrorMessages_SidePanel_NoFilter_Text";

            public const string TellTheCompany_Text = "ErrorMessages_TellTheCompany_Text";

            public const string UnsupportedError_Text = "ErrorMessages_UnsupportedError_Text";

            /// <summary>
            /// WindowSize_Text pairs with WindowSizeTitle_Text as body and title keys.
            /// </summary>
            public const string WindowSize_Text = "ErrorMessages_WindowSize_Text";

            public const string WindowSizeTitle_Text = "ErrorMessages_WindowSizeTitle_Text";

            public const string AgreementNotAccepted_Text = "ErrorMessages_AgreementNotAccepted_Text";

            public const string ApplicationShutdown_Text = "ErrorMessages_ApplicationShutdown_Text";

            /// <summary>
            /// ButtonCancel_Text, ButtonNo_Text, ButtonOK_Text and ButtonYes_Text form this group's
            /// button set; Cancel_Text and Close_Text further down are separate keys.
            /// </summary>
            public const string ButtonCancel_Text = "ErrorMessages_ButtonCancel_Text";

            public const string ButtonNo_Text = "ErrorMessages_ButtonNo_Text";

            public const string ButtonOK_Text = "ErrorMessages_ButtonOK_Text";

            public const string ButtonYes_Text = "ErrorMessages_ButtonYes_Text";

            public const string Cancel_Text = "ErrorMessages_Cancel_Text";

            public const string Close_Text = "ErrorMessages_Close_Text";

            public const string CreatedErrorReport_Text = "ErrorMessages_CreatedErrorReport_Text";

            public const string Headline_Text = "ErrorMessages_Headline_Text";

            /// <summary>
            /// The InternetExplorer members are four separate keys; InternetExplorerVerison_Text
            /// keeps its spelling in the value.
            /// </summary>
            public const string InternetExplorer8Header_Text = "ErrorMessages_InternetExplorer8Header_Text";

            public const string InternetExplorer8Text_Text = "ErrorMessages_InternetExplorer8Text_Text";

            public const string InternetExplorerUnsupported8Text_Text = "ErrorMessages_InternetExplorerUnsupported8Text_Text";

            public const string InternetExplorerVerison_Text = "ErrorMessages_InternetExplorerVerison_Text";

            public const string JavaScriptRequired_Text = "ErrorMessages_JavaScriptRequired_Text";

            /// <summary>
            /// Shares its name with ErrorMessage.LicenseDeactivatedHeader_Text; this value has the
            /// plural prefix.
            /// </summary>
            public const string LicenseDeactivatedHeader_Text = "ErrorMessages_LicenseDeactivatedHeader_Text";

            public const string NoCookiesLiteral_Text = "ErrorMessages_NoCookiesLiteral_Text";

            public const string NoInternetConnectionNoServerErrorMessage_Text = "ErrorMessages_NoInternetConnectionNoServerErrorMessage_Text";
        }

        /// <summary>
        /// Keys for an exception report screen. Because this nested class is named Exception, the
        /// simple name Exception anywhere inside LocalizationKeys refers to this class, not
        /// System.Exception, even with using System in effect; code added here that means the
        /// system type must write System.Exception.
        /// </summary>
        public static class Exception
        {
            public const string CrashReportSaveToMessage_Text = "Exception_CrashReportSaveToMessage_Text";

            public const string MessageHeader_Text = "Exception_MessageHeader_Text";

            public const string WeAreSorryMessage_Text = "Exception_WeAreSorryMessage_Text";
        }

        /// <summary>
        /// A single-member group with the upper-case FAQ prefix, so its key is
        /// "FAQ_PageTitle_Text", distinct from "FaqPages_PageTitle_Text" in the next group.
        /// </summary>
        public static class FAQ
        {
            public const string PageTitle_Text = "FAQ_PageTitle_Text";
        }

        /// <summary>
        /// Keys for FAQ pages. HideToC_Text and ShowToC_Text also occur in Manuals, whose values
        /// begin with Manuals_, so the toggle keys of the two groups never match.
        /// </summary>
        public static class FaqPages
        {
            public const string Headline_Text = "FaqPages_Headline_Text";

            public const string HideToC_Text = "FaqPages_HideToC_Text";

            public const string PageTitle_Text = "FaqPages_PageTitle_Text";

            public const string ShowToC_Text = "FaqPages_ShowToC_Text";
        }
        /// <summary>
        /// A single-member group holding Footer_PageTitle_Text; it is one of many PageTitle_Text
        /// members that differ only by prefix.
        /// </summary>
        public static class Footer
        {
            public const string PageTitle_Text = "Footer_PageTitle_Text";
        }

        /// <summary>
        /// Keys for a forgot-password dialog. ForgottenPassword below shares Close_Text,
        /// EmailLabel_Text, EmailTextbox_Text, Headline_Text and SubmitButton_Text by name, but its
        /// values begin with ForgottenPassword_, so the two groups are not interchangeable.
        /// ValidationEmailFormatErrorMessage_Text and ValidationMandatoryFieldsErrorMessage_Text
        /// also occur in login groups under their prefixes.
        /// </summary>
        public static class ForgotPassword
        {
            public const string Close_Text = "ForgotPassword_Close_Text";

            public const string EmailLabel_Text = "ForgotPassword_EmailLabel_Text";

            /// <summary>
            /// EmailNotFoundErrorMessage_Text and EmailOrPasswordIncorrectErrorMessage_Text are two
            /// separate error keys.
            /// </summary>
            public const string EmailNotFoundErrorMessage_Text = "ForgotPassword_EmailNotFoundErrorMessage_Text";

            public const string EmailOrPasswordIncorrectErrorMessage_Text = "ForgotPassword_EmailOrPasswordIncorrectErrorMessage_Text";

            public const string EmailTextbox_Text = "ForgotPassword_EmailTextbox_Text";

            public const string Headline_Text = "ForgotPassword_Headline_Text";

            public const string InfoLiteral_Text = "ForgotPassword_InfoLiteral_Text";

            public const string SubmitButton_Text = "ForgotPassword_SubmitButton_Text";

            public const string ValidationEmailFormatErrorMessage_Text = "ForgotPassword_ValidationEmailFormatErrorMessage_Text";

            public const string ValidationMandatoryFieldsErrorMessage_Text = "ForgotPassword_ValidationMandatoryFieldsErrorMessage_Text";
        }

        /// <summary>
        /// Keys for a forgotten-password page. PageTitle_Text and PageTitleObsoleteTranslation_Text
        /// are two separate keys. ForgotPasswordLiteral_Html ends in _Html and is the one member
        /// here with that ending.
        /// </summary>
        public static class ForgottenPassword
        {
            public const string Close_Text = "ForgottenPassword_Close_Text";

            public const string EmailGenerationLiteral_Text = "ForgottenPassword_EmailGenerationLiteral_Text";

            public const string EmailLabel_Text = "ForgottenPassword_EmailLabel_Text";

            /// <summary>
            /// EmailSentHeadline_Text and EmailSentInfoLiteral_Text pair up;
            /// EmailGenerationLiteral_Text above is a separate key.
            /// </summary>
            public const string EmailSentHeadline_Text = "ForgottenPassword_EmailSentHeadline_Text";

            public const string EmailSentInfoLiteral_Text = "ForgottenPassword_EmailSentInfoLiteral_Text";

            public const string EmailTextbox_Text = "ForgottenPassword_EmailTextbox_Text";

            public const string ForgotPasswordLiteral_Html = "ForgottenPassword_ForgotPasswordLiteral_Html";

            public const string Headline_Text = "ForgottenPassword_Headline_Text";

            public const string PageTitle_Text = "ForgottenPassword_PageTitle_Text";

            /// <summary>
            /// PageTitleObsoleteTranslation_Text is a separate key from PageTitle_Text; its value
            /// spells out the full member name like any other.
            /// </summary>
            public const string PageTitleObsoleteTranslation_Text = "ForgottenPassword_PageTitleObsoleteTranslation_Text";

            public const string SubmitButton_Text = "ForgottenPassword_SubmitButton_Text";
        }

        /// <summary>
        /// Keys for a forgotten-password email. SubjectHeadline_Text, MailTitle_Text and
        /// SignatureLiteral_Html share names with CodeRedeemedEmail, and ThanksLiteral_Text with
        /// RegistrationEmail; the ForgottenPasswordEmail prefix keeps every value distinct.
        /// </summary>
        public static class ForgottenPasswordEmail
        {
            public const string SubjectHeadline_Text = "ForgottenPasswordEmail_SubjectHeadline_Text";

            public const string ThanksLiteral_Text = "ForgottenPasswordEmail_ThanksLiteral_Text";

            public const string MailTitle_Text = "ForgottenPasswordEmail_MailTitle_Text";

            public const string RequestLiteral_Text = "ForgottenPasswordEmail_RequestLiteral_Text";

            /// <summary>
            /// ResetPasswordHyperLink_Text capitalises Link; the value keeps "HyperLink" as
            /// written.
            /// </summary>
            public const string ResetPasswordHyperLink_Text = "ForgottenPasswordEmail_ResetPasswordHyperLink_Text";

            public const string SignatureLiteral_Html = "ForgottenPasswordEmail_SignatureLiteral_Html";
        }

        /// <summary>
        /// A single-member group holding Imprint_PageTitle_Text.
        /// </summary>
        public static class Imprint
        {
            public const string PageTitle_Text = "Imprint_PageTitle_Text";
        }

        /// <summary>
        /// Keys in the JavaScript group: annotation metadata, relative-time phrases and interactive
        /// assessment buttons. Many names also occur in Annotation, such as Highlight_Text,
        /// Note_Text, Private_Text, PublicNotes_Text and Save_Text, and Added_Text and By_Text
        /// occur in AppAnnotationsList and BookDetails, always under their own prefixes.
        /// AnnotationLength_TextPattern is the one _TextPattern member here.
        /// </summary>
        public static class JavaScript
        {
            public const string Added_Text = "JavaScript_Added_Text";

            public const string AddHighlightTooltip_Text = "JavaScript_AddHighlightTooltip_Text";

            public const string AddNoteTooltip_Text = "JavaScript_AddNoteTooltip_Text";

            /// <summary>
            /// The name contains Pattern but the ending is _Text;
            /// BookDetails.AnnotationCreatedPattern_Text has the same member name and a different
            /// prefix.
            /// </summary>
            public const string AnnotationCreatedPattern_Text = "JavaScript_AnnotationCreatedPattern_Text";

            public const string AnnotationLength_TextPattern = "JavaScript_AnnotationLength_TextPattern";

            public const string AppearCourseToAllUsers_Text = "JavaScript_AppearCourseToAllUsers_Text";

            /// <summary>
            /// By_Text and Cancel_Text are declared without a blank line between them; this has no
            /// effect on either value.
            /// </summary>
            public const string By_Text = "JavaScript_By_Text";
            public const string Cancel_Text = "JavaScript_Cancel_Text";

            /// <summary>
            /// Created_Text, Date_Text and DateModified_Text are three separate keys;
            /// AppAnnotationsList and BookDetails use Added_Text and Modified_Text instead.
            /// </summary>
            public const string Created_Text = "JavaScript_Created_Text";

            public const string Date_Text = "JavaScript_Date_Text";

            public const string DateModified_Text = "JavaScript_DateModified_Text";

            public const string Delete_Text = "JavaScript_Delete_Text";

            /// <summary>
            /// ExpandHighlight_Text pairs with ExpandHighlightTooltip_Text, and ExpandNote_Text
            /// with ExpandNoteTooltip_Text; each is its own key.
            /// </summary>
            public const string ExpandHighlight_Text = "JavaScript_ExpandHighlight_Text";

            public const string ExpandHighlightTooltip_Text = "JavaScript_ExpandHighlightTooltip_Text";

            public const string ExpandNote_Text = "JavaScript_ExpandNote_Text";

            public const string ExpandNoteTooltip_Text = "JavaScript_ExpandNoteTooltip_Text";

            public const string Highlight_Text = "JavaScript_Highlight_Text";

            /// <summary>
            /// JustNow_Text stands outside the PrettyTime family by name, though it is a
            /// relative-time phrase key too.
            /// </summary>
            public const string JustNow_Text = "JavaScript_JustNow_Text";

            public const string Note_Text = "JavaScript_Note_Text";

            public const string Position_Text = "JavaScript_Position_Text";

            /// <summary>
            /// The PrettyTime members split relative times into singular forms (1HourAgo,
            /// 1MinuteAgo and their FromNow twins), unit words (Minutes, Hours, Days, Weeks,
            /// Months, Years), calendar words (Yesterday, Tomorrow, LastWeek, NextWeek, LastMonth,
            /// NextMonth, LastYear, NextYear), direction words (Ago, FromNow) and
            /// PrettyTimePattern_Text; each is a separate key.
            /// </summary>
            public const string PrettyTime1HourAgo_Text = "JavaScript_PrettyTime1HourAgo_Text";

            public const string PrettyTime1HourFromNow_Text = "JavaScript_PrettyTime1HourFromNow_Text";

            /// <summary>
            /// The digit 1 is part of the member name, so PrettyTime1MinuteAgo_Text and
            /// PrettyTimeMinutes_Text are unrelated strings.
            /// </summary>
            public const string PrettyTime1MinuteAgo_Text = "JavaScript_PrettyTime1MinuteAgo_Text";

            public const string PrettyTime1MinuteFromNow_Text = "JavaScript_PrettyTime1MinuteFromNow_Text";

            public const string PrettyTimeAgo_Text = "JavaScript_PrettyTimeAgo_Text";

            public const string PrettyTimeDays_Text = "JavaScript_PrettyTimeDays_Text";

            public const string PrettyTimeFromNow_Text = "JavaScript_PrettyTimeFromNow_Text";

            public const string PrettyTimeHours_Text = "JavaScript_PrettyTimeHours_Text";

            public const string PrettyTimeLastMonth_Text = "JavaScript_PrettyTimeLastMonth_Text";

            public const string PrettyTimeLastWeek_Text = "JavaScript_PrettyTimeLastWeek_Text";

            public const string PrettyTimeLastYear_Text = "JavaScript_PrettyTimeLastYear_Text";

            public const string PrettyTimeMinutes_Text = "JavaScript_PrettyTimeMinutes_Text";

            public const string PrettyTimeMonths_Text = "JavaScript_PrettyTimeMonths_Text";

            public const string PrettyTimeNextMonth_Text = "JavaScript_PrettyTimeNextMonth_Text";

            public const string PrettyTimeNextWeek_Text = "JavaScript_PrettyTimeNextWeek_Text";

            public const string PrettyTimeNextYear_Text = "JavaScript_PrettyTimeNextYear_Text";

            /// <summary>
            /// PrettyTimePattern_Text ends in _Text despite Pattern in its name; it is not a
            /// _TextPattern key.
            /// </summary>
            public const string PrettyTimePattern_Text = "JavaScript_PrettyTimePattern_Text";

            public const string PrettyTimeTomorrow_Text = "JavaScript_PrettyTimeTomorrow_Text";

            public const string PrettyTimeWeeks_Text = "JavaScript_PrettyTimeWeeks_Text";

            public const string PrettyTimeYears_Text = "JavaScript_PrettyTimeYears_Text";

            public const string PrettyTimeYesterday_Text = "JavaScript_PrettyTimeYesterday_Text";

            public const string Private_Text = "JavaScript_Private_Text";

            public const string PrivateHighlight_Text = "JavaScript_PrivateHighlight_Text";

            public const string PrivateNote_Text = "JavaScript_PrivateNote_Text";

            public const string Public_Text = "JavaScript_Public_Text";

            public const string PublicHighlight_Text = "JavaScript_PublicHighlight_Text";

            public const string PublicNote_Text = "JavaScript_PublicNote_Text";

            public const string PublicNotes_Text = "JavaScript_PublicNotes_Text";

            public const string Save_Text = "JavaScript_Save_Text";

            /// <summary>
            /// DetailedLabStepButtonText_Text and the InteractiveAssessments…Text_Text members
            /// carry Text in the name and again in the ending, and the values repeat that.
            /// </summary>
            public const string DetailedLabStepButtonText_Text = "JavaScript_DetailedLabStepButtonText_Text";

            public const string InteractiveAssessmentsCheckAnswerButtonText_Text = "JavaScript_InteractiveAssessmentsCheckAnswerButtonText_Text";

            public const string InteractiveAssessmentsShowSolutionButtonText_Text = "JavaScript_InteractiveAssessmentsShowSolutionButtonText_Text";

            public const string InteractiveAssessmentsResetButtonText_Text = "JavaScript_InteractiveAssessmentsResetButtonText_Text";

            public const string InteractiveAssessmentsWrongAnswerText_Text = "JavaScript_InteractiveAssessmentsWrongAnswerText_Text";

            /// <summary>
            /// InteractiveAssessmentsBooleanTrueText_Text and
            /// InteractiveAssessmentsBooleanFalseText_Text are a pair of separate keys.
            /// </summary>
            public const string InteractiveAssessmentsBooleanTrueText_Text = "JavaScript_InteractiveAssessmentsBooleanTrueText_Text";

            public const string InteractiveAssessmentsBooleanFalseText_Text = "JavaScript_InteractiveAssessmentsBooleanFalseText_Text";

            public const string InteractiveAssessmentsDragTargetText_Text = "JavaScript_InteractiveAssessmentsDragTargetText_Text";
        }

        /// <summary>
        /// Keys for language names. Each culture member writes its code without a hyphen, lower
        /// case then upper case, so deDE_Text holds "Languages_deDE_Text"; a culture name written
        /// as de-DE does not match these members' spelling. LocalLanguageName_Text is not a culture
        /// code and stands apart from the others.
        /// </summary>
        public static class Languages
        {
            public const string deDE_Text = "Languages_deDE_Text";

            public const string enGB_Text = "Languages_enGB_Text";

            public const string esES_Text = "Languages_esES_Text";

            public const string frFR_Text = "Languages_frFR_Text";

            public const string jaJP_Text = "Languages_jaJP_Text";

            /// <summary>
            /// LocalLanguageName_Text sits between the culture members in declaration order but
            /// follows a different naming form from them.
            /// </summary>
            public const string LocalLanguageName_Text = "Languages_LocalLanguageName_Text";

            public const string ptBR_Text = "Languages_ptBR_Text";

            public const string zhCN_Text = "Languages_zhCN_Text";
        }

        /// <summary>
        /// Keys for a login page: fields, buttons, teasers, download buttons, validation messages
        /// and notices. Many names also occur in AppLogin, and PageTitle_Text, AvailableFor_Text
        /// and RegisterButton_Text in other groups, always under their own prefixes.
        /// WindowsVista_Html, NotProductionEnvironmentHtml_Html and OfflineAppHeader_Html end in
        /// _Html while most members end in _Text.
        /// </summary>
        public static class Login
        {
            /// <summary>
            /// PasswordTextboxLabel_Text and PasswordLabel_Text further down are two separate keys.
            /// </summary>
            public const string PasswordTextboxLabel_Text = "Login_PasswordTextboxLabel_Text";

            public const string PreviousButton_Text = "Login_PreviousButton_Text";

            public const string ReaderAppButton_Text = "Login_ReaderAppButton_Text";

            /// <summary>
            /// RegisterButton_Text and RegisterLink_Text are two separate keys within this group.
            /// </summary>
            public const string RegisterButton_Text = "Login_RegisterButton_Text";

            public const string RegisterLink_Text = "Login_RegisterLink_Text";

            public const string RememberMeCheckbox_Text = "Login_RememberMeCheckbox_Text";

            public const string SignInButton_Text = "Login_SignInButton_Text";

            /// <summary>
            /// The Teaser members come as Header and Subtitle pairs for several reader variants,
            /// plus TeaserSubtitleNewMobileApps_Text, which has no Header twin here.
            /// </summary>
            public const string TeaserHeaderNoReaders_Text = "Login_TeaserHeaderNoReaders_Text";

            public const string TeaserHeaderWin8Reader_Text = "Login_TeaserHeaderWin8Reader_Text";

            public const string TeaserHeaderWPFReader_Text = "Login_TeaserHeaderWPFReader_Text";

            public const string TeaserSubtitleNewMobileApps_Text = "Login_TeaserSubtitleNewMobileApps_Text";

            public const string TeaserSubtitleNoReaders_Text = "Login_TeaserSubtitleNoReaders_Text";

            public const string TeaserSubtitleWin8Reader_Text = "Login_TeaserSubtitleWin8Reader_Text";

            public const string TeaserSubtitleWPFReader_Text = "Login_TeaserSubtitleWPFReader_Text";

            public const string TermsOfServiceButton_Text = "Login_TermsOfServiceButton_Text";

            public const string ValidationEmailFormatErrorMessage_Text = "Login_ValidationEmailFormatErrorMessage_Text";

            public const string ValidationEmailIsLockedErrorMessage_Text = "Login_ValidationEmailIsLockedErrorMessage_Text";

            /// <summary>
            /// ValidationEmailNotConfirmedErrorMessage_Text, ValidationEmailNotRegistered_Text and
            /// ValidationEmailNotRegisteredErrorMessage_Text are three keys; the second and third
            /// differ only by ErrorMessage.
            /// </summary>
            public const string ValidationEmailNotConfirmedErrorMessage_Text = "Login_ValidationEmailNotConfirmedErrorMessage_Text";

            public const string ValidationEmailNotRegistered_Text = "Login_ValidationEmailNotRegistered_Text";

            public const string ValidationEmailNotRegisteredErrorMessage_Text = "Login_ValidationEmailNotRegisteredErrorMessage_Text";

            public const string ValidationEmailPasswordIncorrectErrorMessage_Text = "Login_ValidationEmailPasswordIncorrectErrorMessage_Text";

            public const string ValidationMandatoryFieldsErrorMessage_Text = "Login_ValidationMandatoryFieldsErrorMessage_Text";

            public const string ValidationPasswordRequirementsErrorMessage_Text = "Login_ValidationPasswordRequirementsErrorMessage_Text";

            public const string ValidationUnableToCheckPasswordErrorMessage_Text = "Login_ValidationUnableToCheckPasswordErrorMessage_Text";

            /// <summary>
            /// Windows7_Text and Windows8_Text end in _Text while WindowsVista_Html ends in _Html,
            /// so the three keys do not share an ending.
            /// </summary>
            public const string Windows7_Text = "Login_Windows7_Text";

            public const string Windows8_Text = "Login_Windows8_Text";

            public const string WindowsVista_Html = "Login_WindowsVista_Html";

            public const string AvailableFor_Text = "Login_AvailableFor_Text";

            /// <summary>
            /// DownloadButtonWin7Button_Text and DownloadButtonWin8Button_Text contain Button
            /// twice, and the values repeat the names exactly; DownloadPageButton_Text is a third,
            /// separate key.
            /// </summary>
            public const string DownloadButtonWin7Button_Text = "Login_DownloadButtonWin7Button_Text";

            public const string DownloadButtonWin8Button_Text = "Login_DownloadButtonWin8Button_Text";

            public const string DownloadPageButton_Text = "Login_DownloadPageButton_Text";

            public const string EditClassValidationMessage_Text = "Login_EditClassValidationMessage_Text";

            /// <summary>
            /// EmailLabel_Text and EmailTextbox_Text are two keys for the same field;
            /// EmailNotAllowed_Text between them is a validation key.
            /// </summary>
            public const string EmailLabel_Text = "Login_EmailLabel_Text";

            public const string EmailNotAllowed_Text = "Login_EmailNotAllowed_Text";

            public const string EmailTextbox_Text = "Login_EmailTextbox_Text";

            public const string ForgotPasswordButton_Text = "Login_ForgotPasswordButton_Text";

            public const string Headline_Text = "Login_Headline_Text";

            public const string LanguageChooserLiteral_Text = "Login_LanguageChooserLiteral_Text";

            public const string LatestNewsHeader_Text = "Login_LatestNewsHeader_Text";

            public const string LoginLiteral_Text = "Login_LoginLiteral_Text";

            public const string MessagePaneHeadline_Text = "Login_MessagePaneHeadline_Text";

            public const string NextButton_Text = "Login_NextButton_Text";

            /// <summary>
            /// NotProductionEnvironmentHtml_Html carries Html both in the name and in the ending.
            /// </summary>
            public const string NotProductionEnvironmentHtml_Html = "Login_NotProductionEnvironmentHtml_Html";

            public const string OfflineAppDescription_Text = "Login_OfflineAppDescription_Text";

            /// <summary>
            /// OfflineAppHeader_Html ends in _Html while OfflineAppDescription_Text ends in _Text;
            /// the header and description keys do not share an ending.
            /// </summary>
            public const string OfflineAppHeader_Html = "Login_OfflineAppHeader_Html";

            public const string PageTitle_Text = "Login_PageTitle_Text";

            public const string PasswordLabel_Text = "Login_PasswordLabel_Text";
        }

        /// <summary>
        /// Keys for a manuals page. Each reader has a Quickstart member and a Tab member, such as
        /// AndroidReaderQuickstart_Text and AndroidReaderTab_Text, each its own key. HideToC_Text
        /// and ShowToC_Text also exist in FaqPages under that prefix.
        /// </summary>
        public static class Manuals
        {
            public const string AndroidReaderQuickstart_Text = "Manuals_AndroidReaderQuickstart_Text";

            public const string AndroidReaderTab_Text = "Manuals_AndroidReaderTab_Text";

            public const string CloudReaderQuickstart_Text = "Manuals_CloudReaderQuickstart_Text";

            public const string CloudReaderTab_Text = "Manuals_CloudReaderTab_Text";

            public const string HideToC_Text = "Manuals_HideToC_Text";

            public const string PageTitle_Text = "Manuals_PageTitle_Text";

            public const string ShowToC_Text = "Manuals_ShowToC_Text";

            /// <summary>
            /// Windows8ReaderQuickstart_Text and WindowsReaderQuickstart_Text differ by the digit 8
            /// and are separate keys, as are the two Tab members.
            /// </summary>
            public const string Windows8ReaderQuickstart_Text = "Manuals_Windows8ReaderQuickstart_Text";

            public const string Windows8ReaderTab_Text = "Manuals_Windows8ReaderTab_Text";

            public const string WindowsReaderQuickstart_Text = "Manuals_WindowsReaderQuickstart_Text";

            public const string WindowsReaderTab_Text = "Manuals_WindowsReaderTab_Text";
        }

        /// <summary>
        /// Keys for an email footer. FAQButton_Text also exists in MasterPageFooter, whose value
        /// begins with MasterPageFooter_, and the footer buttons here are FooterImprintButton_Text
        /// and FooterPrivacyStatementButton_Text rather than MasterPageFooter's ImprintButton_Text
        /// and PrivacyPolicyButton_Text.
        /// </summary>
        public static class MarketplacesEmailFooter
        {
            public const string FAQButton_Text = "MarketplacesEmailFooter_FAQButton_Text";

            public const string FooterImprintButton_Text = "MarketplacesEmailFooter_FooterImprintButton_Text";

            public const string FooterPrivacyStatementButton_Text = "MarketplacesEmailFooter_FooterPrivacyStatementButton_Text";
        }

        public static class MasterPageFooter
        {
            public const string ContactButton_Text = "MasterPageFooter_ContactButton_Text";

            public const string Copyright_Text = "MasterPageFooter_Copyright_Text";

            public const string FAQButton_Text = "MasterPageFooter_FAQButton_Text";

            public const string ImprintButton_Text = "MasterPageFooter_ImprintButton_Text";

            public const string ManualsButton_Text = "MasterPageFooter_ManualsButton_Text";

            public const string MicrosoftPrivacyButton_Text = "MasterPageFooter_MicrosoftPrivacyButton_Text";

            /// <summary>
            /// OpenBookDir_Text and TermsConditions_Text are captions without the Button word,
            /// unlike the members around them.
            /// </summary>
            public const string OpenBookDir_Text = "MasterPageFooter_OpenBookDir_Text";

            public const string PrivacyPolicyButton_Text = "MasterPageFooter_PrivacyPolicyButton_Text";

            public const string TermsConditions_Text = "MasterPageFooter_TermsConditions_Text";

            public const string Version_Text = "MasterPageFooter_Version_Text";
        }

        /// <summary>
        /// Keys for a page header: AddBookButton_Text, LoginButton_Text, LogoutButton_Text,
        /// OpenBookButton_Text and SettingsButton_Text. AppError.LogoutButton_Text has the same
        /// member name and a different prefix.
        /// </summary>
        public static class MasterPageHeader
        {
            public const string AddBookButton_Text = "MasterPageHeader_AddBookButton_Text";

            public const string LoginButton_Text = "MasterPageHeader_LoginButton_Text";

            public const string LogoutButton_Text = "MasterPageHeader_LogoutButton_Text";

            public const string OpenBookButton_Text = "MasterPageHeader_OpenBookButton_Text";

            public const string SettingsButton_Text = "MasterPageHeader_SettingsButton_Text";
        }

        /// <summary>
        /// Keys for a shared email footer. Two members come as a …Label_Text key and a matching
        /// _Text key, so a label and its value are looked up separately.
        /// ConfidentialityLiteral_Text and FooterCopyrightLiteral_Text are standalone keys.
        /// </summary>
        public static class MultipleEmailFooter
        {
            public const string ZenrizoResellerManagement_Text = "MultipleEmailFooter_ZenrizoResellerManagement_Text";

            public const string ZenrizoResellerManagementLabel_Text = "MultipleEmailFooter_ZenrizoResellerManagementLabel_Text";

            public const string ZenrizoResellerOffice_Text = "MultipleEmailFooter_ZenrizoResellerOffice_Text";

            public const string ZenrizoResellerOfficeLabel_Text = "MultipleEmailFooter_ZenrizoResellerOfficeLabel_Text";

            /// <summary>
            /// ConfidentialityLiteral_Text and FooterCopyrightLiteral_Text have no Label twins.
            /// </summary>
            public const string ConfidentialityLiteral_Text = "MultipleEmailFooter_ConfidentialityLiteral_Text";

            public const string FooterCopyrightLiteral_Text = "MultipleEmailFooter_FooterCopyrightLiteral_Text";
        }

        /// <summary>
        /// Keys shared by several emails. NoReplyInfo_HtmlPattern and NoReplyInfoHtml_HtmlPattern
        /// both end in _HtmlPattern but differ by the Html word in the name, so they are two
        /// separate keys. FormofAddress_TextPattern ends in _TextPattern; the rest end in _Text.
        /// </summary>
        public static class MultipleEmails
        {
            public const string NoReplyInfo_HtmlPattern = "MultipleEmails_NoReplyInfo_HtmlPattern";

            public const string NoReplyInfoHtml_HtmlPattern = "MultipleEmails_NoReplyInfoHtml_HtmlPattern";

            /// <summary>
            /// CloseSalutation_Text and CloseSender_Text are two separate closing keys.
            /// </summary>
            public const string CloseSalutation_Text = "MultipleEmails_CloseSalutation_Text";

            public const string CloseSender_Text = "MultipleEmails_CloseSender_Text";

            public const string FooterHelpfulLinksLabel_Text = "MultipleEmails_FooterHelpfulLinksLabel_Text";

            public const string FooterServiceProvider_Text = "MultipleEmails_FooterServiceProvider_Text";

            /// <summary>
            /// FormofAddress_TextPattern keeps the lower-case "of" in its value.
            /// </summary>
            public const string FormofAddress_TextPattern = "MultipleEmails_FormofAddress_TextPattern";
        }

        /// <summary>
        /// A single-member group holding MaximumLengthErrorMessage_TextPattern with the
        /// MultiplePages prefix; the Registration and Bookshelf groups keep their own length
        /// messages.
        /// </summary>
        public static class MultiplePages
        {
            public const string MaximumLengthErrorMessage_TextPattern = "MultiplePages_MaximumLengthErrorMessage_TextPattern";
        }

        /// <summary>
        /// Keys for a settings page that changes the password. ConfirmNewPassword_Text and
        /// RepeatNewPassword_Text are two separate keys. The Validation members name one failed
        /// check each, such as ValidationCurrentPasswordDoesntMatchErrorMessage_Text and
        /// ValidationNewConfirmedPasswordDontMatchErrorMessage_Text. Cancel_Text and Submit_Text
        /// also occur elsewhere under other prefixes.
        /// </summary>
        public static class MySettings
        {
            public const string Cancel_Text = "MySettings_Cancel_Text";

            /// <summary>
            /// ChangePassword_Text also occurs in Registration, so the values are
            /// "MySettings_ChangePassword_Text" and "Registration_ChangePassword_Text"; neither
            /// refers to the ChangePassword group.
            /// </summary>
            public const string ChangePassword_Text = "MySettings_ChangePassword_Text";

            public const string ConfirmNewPassword_Text = "MySettings_ConfirmNewPassword_Text";

            public const string CurrentPassword_Text = "MySettings_CurrentPassword_Text";

            /// <summary>
            /// HeaderLiteral_Text and Headline_Text are two distinct keys within this group.
            /// </summary>
            public const string HeaderLiteral_Text = "MySettings_HeaderLiteral_Text";

            public const string Headline_Text = "MySettings_Headline_Text";

            public const string NewPassword_Text = "MySettings_NewPassword_Text";

            public const string RepeatNewPassword_Text = "MySettings_RepeatNewPassword_Text";

            public const string Submit_Text = "MySettings_Submit_Text";

            /// <summary>
            /// ValidationConfirmPasswordFieldErrorMessage_Text,
            /// ValidationCurrentPasswordFieldErrorMessage_Text and
            /// ValidationNewPasswordFieldErrorMessage_Text form one Field set, separate from the
            /// two mismatch keys.
            /// </summary>
            public const string ValidationConfirmPasswordFieldErrorMessage_Text = "MySettings_ValidationConfirmPasswordFieldErrorMessage_Text";

            public const string ValidationCurrentPasswordDoesntMatchErrorMessage_Text = "MySettings_ValidationCurrentPasswordDoesntMatchErrorMessage_Text";

            public const string ValidationCurrentPasswordFieldErrorMessage_Text = "MySettings_ValidationCurrentPasswordFieldErrorMessage_Text";

            public const string ValidationNewConfirmedPasswordDontMatchErrorMessage_Text = "MySettings_ValidationNewConfirmedPasswordDontMatchErrorMessage_Text";

            public const string ValidationNewPasswordFieldErrorMessage_Text = "MySettings_ValidationNewPasswordFieldErrorMessage_Text";
        }

        /// <summary>
        /// Keys for a notification: LegacyReaderShutdown_Text and LegacyReaderShutdownTitle_Text, a
        /// body and title pair of separate keys.
        /// </summary>
        public static class Notifications
        {
            public const string LegacyReaderShutdown_Text = "Notifications_LegacyReaderShutdown_Text";

            public const string LegacyReaderShutdownTitle_Text = "Notifications_LegacyReaderShutdownTitle_Text";
        }

        /// <summary>
        /// Keys with the Password prefix: ForgottenPasswordLiteral_Text and Header_Text. They are
        /// not part of the ForgottenPassword or ChangePassword groups.
        /// </summary>
        public static class Password
        {
            public const string ForgottenPasswordLiteral_Text = "Password_ForgottenPasswordLiteral_Text";

            public const string Header_Text = "Password_Header_Text";
        }

        /// <summary>
        /// Keys for printing: Header_Text, NagText1_TextPattern, NagText2_Text and
        /// PrintButton_Text. AppPrint has the same NagText and PrintButton member names, but its
        /// values begin with AppPrint_, so Print.PrintButton_Text is "Print_PrintButton_Text".
        /// </summary>
        public static class Print
        {
            public const string Header_Text = "Print_Header_Text";

            /// <summary>
            /// As in AppPrint, the first nag member ends in _TextPattern and the second in _Text.
            /// </summary>
            public const string NagText1_TextPattern = "Print_NagText1_TextPattern";

            public const string NagText2_Text = "Print_NagText2_Text";

            public const string PrintButton_Text = "Print_PrintButton_Text";
        }

        /// <summary>
        /// Keys for confirmation questions. CancelDownload_Text pairs with
        /// CancelDownloadHeader_Text and DownloadBook_Text with DownloadBookHeader_Text, while
        /// DownloadBookUpdate_Text has no header member. AppBookshelf.DownloadBook_Text has the
        /// same member name and a different prefix.
        /// </summary>
        public static class Question
        {
            public const string CancelDownload_Text = "Question_CancelDownload_Text";

            public const string CancelDownloadHeader_Text = "Question_CancelDownloadHeader_Text";

            public const string DownloadBook_Text = "Question_DownloadBook_Text";

            public const string DownloadBookHeader_Text = "Question_DownloadBookHeader_Text";

            public const string DownloadBookUpdate_Text = "Question_DownloadBookUpdate_Text";
        }

        /// <summary>
        /// Keys for reader page busy labels: BusyLoadingAnnotationsLabel_Text and
        /// BusyLoadingBookLabel_Text. AppBusy has LoadingAnnotations_Text and LoadingBook_Text
        /// under different member names and prefix, so the two groups do not share keys.
        /// </summary>
        public static class ReaderPage
        {
            public const string BusyLoadingAnnotationsLabel_Text = "ReaderPage_BusyLoadingAnnotationsLabel_Text";

            public const string BusyLoadingBookLabel_Text = "ReaderPage_BusyLoadingBookLabel_Text";
        }

        /// <summary>
        /// Keys for registration and account pages: field labels, privacy options, help, terms,
        /// pending and activation messages, and many validation messages. Pending_Html ends in
        /// _Html, TermsConditionsAcceptCheckbox_HtmlPattern in _HtmlPattern, and several password
        /// members in _TextPattern. Name overlaps with Login, AppLogin, MySettings and others keep
        /// their own prefixes.
        /// </summary>
        public static class Registration
        {
            public const string LastNameLabel_Text = "Registration_LastNameLabel_Text";

            public const string NewPasswordLabel_Text = "Registration_NewPasswordLabel_Text";

            /// <summary>
            /// NewPasswordLengthCharactersErrorMessage_TextPattern and
            /// ValidationPasswordLengthErrorMessage_TextPattern further down are two separate
            /// length keys, both ending in _TextPattern.
            /// </summary>
            public const string NewPasswordLengthCharactersErrorMessage_TextPattern = "Registration_NewPasswordLengthCharactersErrorMessage_TextPattern";

            public const string PageTitle_Text = "Registration_PageTitle_Text";

            public const string PasswordLabel_Text = "Registration_PasswordLabel_Text";

            /// <summary>
            /// Pending_Html and PendingHeadline_Text share a stem but differ in ending, so the body
            /// is an _Html key and the headline a _Text key.
            /// </summary>
            public const string Pending_Html = "Registration_Pending_Html";

            public const string PendingHeadline_Text = "Registration_PendingHeadline_Text";

            /// <summary>
            /// PrivacyInfoLiteralTooltip_Text also exists in BookDetails; this value begins with
            /// Registration_.
            /// </summary>
            public const string PrivacyInfoLiteralTooltip_Text = "Registration_PrivacyInfoLiteralTooltip_Text";

            public const string PrivacyPrivate_Text = "Registration_PrivacyPrivate_Text";

            public const string PrivacyPublic_Text = "Registration_PrivacyPublic_Text";

            public const string PrivacySettingsLabel_Text = "Registration_PrivacySettingsLabel_Text";

            public const string RegisterButton_Text = "Registration_RegisterButton_Text";

            public const string RegistrationLiteral_Text = "Registration_RegistrationLiteral_Text";

            /// <summary>
            /// StrongPasswordHint_TextPattern is a _TextPattern key, while
            /// ValidationStrongPasswordErrorMessage_Text below is a plain _Text key.
            /// </summary>
            public const string StrongPasswordHint_TextPattern = "Registration_StrongPasswordHint_TextPattern";

            public const string Submit_Text = "Registration_Submit_Text";

            /// <summary>
            /// The only _HtmlPattern member here; TermsConditionsAcceptCheckboxErrorMessage_Text on
            /// the next member is its plain _Text validation key.
            /// </summary>
            public const string TermsConditionsAcceptCheckbox_HtmlPattern = "Registration_TermsConditionsAcceptCheckbox_HtmlPattern";

            public const string TermsConditionsAcceptCheckboxErrorMessage_Text = "Registration_TermsConditionsAcceptCheckboxErrorMessage_Text";

            /// <summary>
            /// ValidationConfirmPasswordErrorMessage_Text, ValidationConfirmPasswordRequired_Text
            /// and ValidationMatchPasswordsErrorMessage_Text are three separate keys around
            /// password confirmation.
            /// </summary>
            public const string ValidationConfirmPasswordErrorMessage_Text = "Registration_ValidationConfirmPasswordErrorMessage_Text";

            public const string ValidationConfirmPasswordRequired_Text = "Registration_ValidationConfirmPasswordRequired_Text";

            /// <summary>
            /// AccountActivated_Text and InvalidActivationLink_Text below are the two activation
            /// outcome keys.
            /// </summary>
            public const string AccountActivated_Text = "Registration_AccountActivated_Text";

            public const string Cancel_Text = "Registration_Cancel_Text";

            public const string ChangePassword_Text = "Registration_ChangePassword_Text";

            public const string Close_Text = "Registration_Close_Text";

            public const string ConfirmNewPasswordLabel_Text = "Registration_ConfirmNewPasswordLabel_Text";

            public const string CountryOfResidenceLabel_Text = "Registration_CountryOfResidenceLabel_Text";

            public const string CurrentPasswordLabel_Text = "Registration_CurrentPasswordLabel_Text";

            public const string DefaultLanguage_Text = "Registration_DefaultLanguage_Text";

            public const string EmailConfirmationLabel_Text = "Registration_EmailConfirmationLabel_Text";

            public const string EmailInfo_Text = "Registration_EmailInfo_Text";

            public const string EmailLabel_Text = "Registration_EmailLabel_Text";

            public const string FirstNameLabel_Text = "Registration_FirstNameLabel_Text";

            /// <summary>
            /// GenderFemale_Text, GenderLabel_Text and GenderMale_Text form one label and two
            /// option keys.
            /// </summary>
            public const string GenderFemale_Text = "Registration_GenderFemale_Text";

            public const string GenderLabel_Text = "Registration_GenderLabel_Text";

            public const string GenderMale_Text = "Registration_GenderMale_Text";

            public const string Headline_Text = "Registration_Headline_Text";

            public const string Help_Text = "Registration_Help_Text";

            public const string InvalidActivationLink_Text = "Registration_InvalidActivationLink_Text";

            public const string LanguageLabel_Text = "Registration_LanguageLabel_Text";

            /// <summary>
            /// ValidationEmailAlreadyExistsErrorMessage_Text and
            /// ValidationEmailAlreadyRegisteredErrorMessage_Text differ by one word and are two
            /// keys.
            /// </summary>
            public const string ValidationEmailAlreadyExistsErrorMessage_Text = "Registration_ValidationEmailAlreadyExistsErrorMessage_Text";

            public const string ValidationEmailAlreadyRegisteredErrorMessage_Text = "Registration_ValidationEmailAlreadyRegisteredErrorMessage_Text";

            public const string ValidationEmailConfirmedEmailDontMatchErrorMessage_Text = "Registration_ValidationEmailConfirmedEmailDontMatchErrorMessage_Text";

            public const string ValidationEmailFieldErrorMessage_Text = "Registration_ValidationEmailFieldErrorMessage_Text";

            public const string ValidationEmailFormatErrorMessage_Text = "Registration_ValidationEmailFormatErrorMessage_Text";

            public const string ValidationEmailLengthCharactersErrorMessage_Text = "Registration_ValidationEmailLengthCharactersErrorMessage_Text";

            /// <summary>
            /// ValidationEmailRequired_Text, ValidationFirstNameRequired_Text,
            /// ValidationPasswordRequired_Text and ValidationSurNameRequired_Text are the Required
            /// keys; the last says SurName while the label and other validation members say
            /// LastName.
            /// </summary>
            public const string ValidationEmailRequired_Text = "Registration_ValidationEmailRequired_Text";

            public const string ValidationFirstNameFieldErrorMessage_Text = "Registration_ValidationFirstNameFieldErrorMessage_Text";

            /// <summary>
            /// ValidationFirstNameMaxCharactersErrorMessage_Text and
            /// ValidationLastNameMaxCharactersErrorMessage_Text pair up, each separate from its
            /// field's FieldErrorMessage key.
            /// </summary>
            public const string ValidationFirstNameMaxCharactersErrorMessage_Text = "Registration_ValidationFirstNameMaxCharactersErrorMessage_Text";

            public const string ValidationFirstNameRequired_Text = "Registration_ValidationFirstNameRequired_Text";

            public const string ValidationLastNameFieldErrorMessage_Text = "Registration_ValidationLastNameFieldErrorMessage_Text";

            public const string ValidationLastNameMaxCharactersErrorMessage_Text = "Registration_ValidationLastNameMaxCharactersErrorMessage_Text";

            public const string ValidationMatchPasswordsErrorMessage_Text = "Registration_ValidationMatchPasswordsErrorMessage_Text";

            public const string ValidationPasswordFieldErrorMessage_Text = "Registration_ValidationPasswordFieldErrorMessage_Text";

            public const string ValidationPasswordLengthErrorMessage_TextPattern = "Registration_ValidationPasswordLengthErrorMessage_TextPattern";

            public const string ValidationPasswordRequired_Text = "Registration_ValidationPasswordRequired_Text";

            public const string ValidationStrongPasswordErrorMessage_Text = "Registration_ValidationStrongPasswordErrorMessage_Text";

            public const string ValidationSurNameRequired_Text = "Registration_ValidationSurNameRequired_Text";

            /// <summary>
            /// ValidationUnknownErrorErrorMessage_Text repeats Error in its name, and the value
            /// keeps both.
            /// </summary>
            public const string ValidationUnknownErrorErrorMessage_Text = "Registration_ValidationUnknownErrorErrorMessage_Text";

            public const string ValidationUnsuccessfulLiteralErrorMessage_Text = "Registration_ValidationUnsuccessfulLiteralErrorMessage_Text";
        }

        /// <summary>
        /// Keys for a registration email: Activation_Text, ActivationHyperLink_Text,
        /// SubjectHeadline_Text and ThanksLiteral_Text. SubjectHeadline_Text and ThanksLiteral_Text
        /// share names with other email groups but carry the RegistrationEmail prefix.
        /// </summary>
        public static class RegistrationEmail
        {
            public const string Activation_Text = "RegistrationEmail_Activation_Text";

            public const string ActivationHyperLink_Text = "RegistrationEmail_ActivationHyperLink_Text";

            public const string SubjectHeadline_Text = "RegistrationEmail_SubjectHeadline_Text";

            public const string ThanksLiteral_Text = "RegistrationEmail_ThanksLiteral_Text";
        }

        /// <summary>
        /// Keys for a search panel: filters, scope choices, results and validation. Search_Text
        /// sits in the Search group, so its value is "Search_Search_Text". Reset_Text and
        /// ResetButton_Text are two keys, as are SearchButton_Text, StartSearch_Text and
        /// Search_Text. Several _TextPattern members cover tooltips and limits, and
        /// CheckSearchkeyLength_TextPattern also exists in AppError.
        /// </summary>
        public static class Search
        {
            /// <summary>
            /// ChapterTitleTooltip_TextPattern is one of this group's _TextPattern keys, beside
            /// CheckSearchkeyLength, MaxCountOfResultsReached and the two NotAllResultsFromModul
            /// members.
            /// </summary>
            public const string ChapterTitleTooltip_TextPattern = "Search_ChapterTitleTooltip_TextPattern";

            public const string CheckSearchkeyLength_TextPattern = "Search_CheckSearchkeyLength_TextPattern";

            public const string Close_Text = "Search_Close_Text";

            public const string EnterSearchPhrase_Text = "Search_EnterSearchPhrase_Text";

            public const string ErrorLabel_Text = "Search_ErrorLabel_Text";

            /// <summary>
            /// The FilterDropDownList members name filter options (All, Bookmark, Highlight,
            /// HighlightsAndNotes, Note, Text), each its own key; the SearchInDropDownList members
            /// further down are a separate scope set.
            /// </summary>
            public const string FilterDropDownListAll_Text = "Search_FilterDropDownListAll_Text";

            public const string FilterDropDownListBookmark_Text = "Search_FilterDropDownListBookmark_Text";

            public const string FilterDropDownListHighlight_Text = "Search_FilterDropDownListHighlight_Text";

            public const string FilterDropDownListHighlightsAndNotes_Text = "Search_FilterDropDownListHighlightsAndNotes_Text";

            public const string FilterDropDownListNote_Text = "Search_FilterDropDownListNote_Text";

            public const string FilterDropDownListText_Text = "Search_FilterDropDownListText_Text";

            public const string FilterLabel_Text = "Search_FilterLabel_Text";

            public const string FilterSearchResults_Text = "Search_FilterSearchResults_Text";

            public const string Headline_Text = "Search_Headline_Text";

            /// <summary>
            /// HighlightResultLabel_Text, NoteResultLabel_Text and TextResultLabel_Text label
            /// result kinds; AppSearch has NoteResultLabel_Text and TextResultLabel_Text but not
            /// the highlight one.
            /// </summary>
            public const string HighlightResultLabel_Text = "Search_HighlightResultLabel_Text";

            public const string LoadMoreResultsButton_Text = "Search_LoadMoreResultsButton_Text";

            public const string MaxCountOfResultsReached_TextPattern = "Search_MaxCountOfResultsReached_TextPattern";

            public const string NoResultsFoundFor_Text = "Search_NoResultsFoundFor_Text";

            /// <summary>
            /// NotAllResultsFromModulAreShownMessage_TextPattern and
            /// NotAllResultsFromModulAreShownTooltip_TextPattern differ only in Message versus
            /// Tooltip; both keep Modul as written.
            /// </summary>
            public const string NotAllResultsFromModulAreShownMessage_TextPattern = "Search_NotAllResultsFromModulAreShownMessage_TextPattern";

            public const string NotAllResultsFromModulAreShownTooltip_TextPattern = "Search_NotAllResultsFromModulAreShownTooltip_TextPattern";

            public const string NoteResultLabel_Text = "Search_NoteResultLabel_Text";

            /// <summary>
            /// Reset_Text and ResetButton_Text are two keys in this group.
            /// </summary>
            public const string Reset_Text = "Search_Reset_Text";

            public const string ResetButton_Text = "Search_ResetButton_Text";

            public const string ResultLocationLabel_Text = "Search_ResultLocationLabel_Text";

            /// <summary>
            /// ResultsCountLabel_Text, ResultsLabel_Text and ResultLocationLabel_Text are three
            /// separate result labels.
            /// </summary>
            public const string ResultsCountLabel_Text = "Search_ResultsCountLabel_Text";

            public const string ResultsLabel_Text = "Search_ResultsLabel_Text";

            /// <summary>
            /// The value doubles the word: the group name Search, an underscore, then the member
            /// name Search_Text.
            /// </summary>
            public const string Search_Text = "Search_Search_Text";

            public const string SearchButton_Text = "Search_SearchButton_Text";

            /// <summary>
            /// SearchIn_Text, SearchInCourse_Text and SearchInLabel_Text are three separate keys
            /// sharing the SearchIn stem.
            /// </summary>
            public const string SearchIn_Text = "Search_SearchIn_Text";

            public const string SearchInCourse_Text = "Search_SearchInCourse_Text";

            public const string SearchInDropDownListChapter_Text = "Search_SearchInDropDownListChapter_Text";

            public const string SearchInDropDownListEntireCourse_Text = "Search_SearchInDropDownListEntireCourse_Text";

            public const string SearchInLabel_Text = "Search_SearchInLabel_Text";

            public const string StartSearch_Text = "Search_StartSearch_Text";

            public const string TextResultLabel_Text = "Search_TextResultLabel_Text";

            public const string ValidationSearchTermErrorMessage_Text = "Search_ValidationSearchTermErrorMessage_Text";
        }

        /// <summary>
        /// Keys for reader settings: offline activation, colour modes, fonts, note display, sample
        /// text and filters. ActivateForOfflineUse_Text pairs with DeactivateForOfflineUse_Text,
        /// and NotesDisplayOnButton_Text with NotesDisplayOffButton_Text. FontLabel_Text and
        /// FontSizeLabel_Text also occur in AppPrint and AppReadingSettings, and Close_Text and
        /// CancelButton_Text elsewhere, under their own prefixes.
        /// </summary>
        public static class Settings
        {
            public const string ActivateForOfflineUse_Text = "Settings_ActivateForOfflineUse_Text";

            public const string AnnotationsFilter_Text = "Settings_AnnotationsFilter_Text";

            public const string ApplyChangesButton_Text = "Settings_ApplyChangesButton_Text";

            public const string CancelButton_Text = "Settings_CancelButton_Text";

            public const string Close_Text = "Settings_Close_Text";

            /// <summary>
            /// ColourLabel_Text heads ColourModeBlack_Text, ColourModeGrey_Text and
            /// ColourModeWhite_Text; each mode is its own key.
            /// </summary>
            public const string ColourLabel_Text = "Settings_ColourLabel_Text";

            public const string ColourModeBlack_Text = "Settings_ColourModeBlack_Text";

            public const string ColourModeGrey_Text = "Settings_ColourModeGrey_Text";

            public const string ColourModeWhite_Text = "Settings_ColourModeWhite_Text";

            public const string DeactivateForOfflineUse_Text = "Settings_DeactivateForOfflineUse_Text";

            public const string FontLabel_Text = "Settings_FontLabel_Text";

            public const string FontSizeLabel_Text = "Settings_FontSizeLabel_Text";

            public const string Headline_Text = "Settings_Headline_Text";

            public const string NotesDisplayOffButton_Text = "Settings_NotesDisplayOffButton_Text";

            public const string NotesDisplayOnButton_Text = "Settings_NotesDisplayOnButton_Text";

            public const string NotesSettingsLabel_Text = "Settings_NotesSettingsLabel_Text";

            public const string PreviewLabel_Text = "Settings_PreviewLabel_Text";

            /// <summary>
            /// SampleTextLiteral_Text and the numbered SampleTextLiteral1_Text to
            /// SampleTextLiteral3_Text are four independent keys; the unnumbered one is not a
            /// combination of the others.
            /// </summary>
            public const string SampleTextLiteral_Text = "Settings_SampleTextLiteral_Text";

            public const string SampleTextLiteral1_Text = "Settings_SampleTextLiteral1_Text";

            public const string SampleTextLiteral2_Text = "Settings_SampleTextLiteral2_Text";

            public const string SampleTextLiteral3_Text = "Settings_SampleTextLiteral3_Text";

            /// <summary>
            /// The ShowNotes members name display options (All, Class, ClassAndTeacher, MyOwn,
            /// None, Teacher), each its own key, while NotesSettingsLabel_Text above labels the
            /// set.
            /// </summary>
            public const string ShowNotesAll_Text = "Settings_ShowNotesAll_Text";

            public const string ShowNotesClass_Text = "Settings_ShowNotesClass_Text";

            public const string ShowNotesClassAndTeacher_Text = "Settings_ShowNotesClassAndTeacher_Text";

            public const string ShowNotesMyOwn_Text = "Settings_ShowNotesMyOwn_Text";

            public const string ShowNotesNone_Text = "Settings_ShowNotesNone_Text";

            public const string ShowNotesTeacher_Text = "Settings_ShowNotesTeacher_Text";

            /// <summary>
            /// SwitchHlOnOff_Text uses the short stem Hl as written, and the value keeps it.
            /// </summary>
            public const string SwitchHlOnOff_Text = "Settings_SwitchHlOnOff_Text";
        }

        /// <summary>
        /// Keys for server error pages: an internal server error and a page-not-found case, each
        /// with a title, a message and a continue hint.
        /// InternalServerErrorContinueHintFormatHtml_Html ends in _Html while
        /// PageNotFoundContinueHintFormatHtml_HtmlPattern ends in _HtmlPattern, so the two hints
        /// differ in ending even though their names are parallel.
        /// </summary>
        public static class GalnevoErrors
        {
            public const string InternalServerErrorContinueHintFormatHtml_Html = "GalnevoErrors_InternalServerErrorContinueHintFormatHtml_Html";

            public const string InternalServerErrorMessage_Text = "GalnevoErrors_InternalServerErrorMessage_Text";

            public const string InternalServerErrorTitle_Text = "GalnevoErrors_InternalServerErrorTitle_Text";

            /// <summary>
            /// Parallel in name to InternalServerErrorContinueHintFormatHtml_Html above but ending
            /// in _HtmlPattern; the two hint keys do not share an ending.
            /// </summary>
            public const string PageNotFoundContinueHintFormatHtml_HtmlPattern = "GalnevoErrors_PageNotFoundContinueHintFormatHtml_HtmlPattern";

            public const string PageNotFoundMessage_Text = "GalnevoErrors_PageNotFoundMessage_Text";

            public const string PageNotFoundTitle_Text = "GalnevoErrors_PageNotFoundTitle_Text";
        }

        /// <summary>
        /// Keys for a maintenance page: HeaderLiteral_Text, ExcuseLiteral_Text and
        /// ExplanationLiteral_Text, three separate literals with this group's prefix.
        /// </summary>
        public static class GalnevoMaintenancePage
        {
            public const string HeaderLiteral_Text = "GalnevoMaintenancePage_HeaderLiteral_Text";

            public const string ExcuseLiteral_Text = "GalnevoMaintenancePage_ExcuseLiteral_Text";

            public const string ExplanationLiteral_Text = "GalnevoMaintenancePage_ExplanationLiteral_Text";
        }

        /// <summary>
        /// A single-member group holding BackOnTopButton_Text under the StaticPages prefix.
        /// </summary>
        public static class StaticPages
        {
            public const string BackOnTopButton_Text = "StaticPages_BackOnTopButton_Text";
        }

        /// <summary>
        /// Keys for a table of contents panel: Close_Text, Headline_Text, NoBookLoadedLabel_Text
        /// and two view choices. AppToC uses Title_Text and expand or collapse members instead, and
        /// its values begin with AppToC_, so the two groups never share a key.
        /// </summary>
        public static class ToC
        {
            public const string Close_Text = "ToC_Close_Text";

            public const string Headline_Text = "ToC_Headline_Text";

            public const string NoBookLoadedLabel_Text = "ToC_NoBookLoadedLabel_Text";

            /// <summary>
            /// ViewMainChaptersTextbox_Text and ViewMainSubChaptersTextbox_Text differ by the word
            /// Sub and are two keys.
            /// </summary>
            public const string ViewMainChaptersTextbox_Text = "ToC_ViewMainChaptersTextbox_Text";

            public const string ViewMainSubChaptersTextbox_Text = "ToC_ViewMainSubChaptersTextbox_Text";
        }

        /// <summary>
        /// Keys for a zoom dialog: Header_Text and OK_Text. OK_Text uses upper case, while other
        /// groups name their buttons ButtonOk_Text, ButtonOK_Text or OKButton_Text; each spelling
        /// is a separate key.
        /// </summary>
        public static class Zoom
        {
            public const string Header_Text = "Zoom_Header_Text";

            public const string OK_Text = "Zoom_OK_Text";
        }
    }
}
