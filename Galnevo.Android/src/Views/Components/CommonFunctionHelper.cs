/*
 * Small static helpers for Android screens. They check orientation on the application
 * configuration. They dispatch to the UI thread and dismiss the keyboard through the activity that
 * BaseApp reports as current. They also turn annotation DTOs into expandable list parents,
 * fetching the localization and date formatting services from the service locator on each call.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Views.InputMethods;
using Zenrizo.BRAVITOR.Clients.Core.UI;
using Zenrizo.BRAVITOR.Common.Core.PrettyDateTime;
using Galnevo.PCL.Infrastructure;
using Galnevo.PCL.Interfaces;

namespace Galnevo.Android.Views.Components
{
    /// <summary>
    /// Helpers shared by the screens; they work on the current activity.
    /// </summary>
    public static class CommonFunctionHelper
    {
        public static bool IsPortraitMode()
        {
            // Any orientation other than landscape counts as portrait, including square and
            // undefined.
            return Application.Context.Resources.Configuration.Orientation != Orientation.Landscape;
        }

        public static void RunOnUiThread(Action action)
        {
            // Requires a current activity, because it is dereferenced here without a null check.
            BaseApp.CurrentActivity.RunOnUiThread(action);
        }

        public static void DismissKeyboard()
        {
            var activity = BaseApp.CurrentActivity;
            // Both lookups use the null-conditional operator, so with no current activity both
            // values stay null and nothing happens.
            var inputMethodManager = activity?.GetSystemService(Context.InputMethodService) as InputMethodManager;
            var content = activity?.FindViewById(global::Android.Resource.Id.Content);
            if (inputMethodManager != null && content != null)
            {
                // The window token of the root content view picks the window whose soft keyboard
                // is hidden.
                inputMethodManager.HideSoftInputFromWindow(content.WindowToken, HideSoftInputFlags.None);
            }
        }

        /// <summary>
        /// Groups the annotations by chapter, with localized subtitles and pretty dates.
        /// </summary>
        public static List<ExpandableListParentItem> ConvertAnnotationJavaScriptDTOIntoParentList(List<AnnotationJavaScriptDTO> annotations)
        {
            // The container must be set up before this runs. The method groups passed on below act
            // as lookup functions for subtitles and dates.
            var localizationProvider = ServiceLocator.Container.GetInstance<IXamarinLocalizationProvider>();
            var prettyDateFormatter = ServiceLocator.Container.GetInstance<IPrettyDateFormatter>();
            return ExpandableListParentItem.ConvertToReaderParentItems(annotations, localizationProvider.GetLocalizedTextByName, prettyDateFormatter.GetPrettyDate);
        }
    }
}
