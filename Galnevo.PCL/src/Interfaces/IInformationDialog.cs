/*
 * Contract for showing and hiding a wait message, showing timed toasts and reporting visibility.
 */
namespace Galnevo.PCL.Interfaces
{
    public interface IInformationDialog
    {
        void ShowWait(string message = "");

        void HideWait();

        void ShowToast(string message, double timeout = 3000);

        bool IsShowing { get; }
    }
}
