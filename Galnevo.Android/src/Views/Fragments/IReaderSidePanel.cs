/*
 * Contract for a side panel that raises OnSidePanelClose and handles its close button.
 */
using System;

namespace Galnevo.Android.Views.Fragments
{
    public interface IReaderSidePanel
    {
        event Action OnSidePanelClose;
        void HandleCloseButton(object sender, EventArgs e);
    }
}
