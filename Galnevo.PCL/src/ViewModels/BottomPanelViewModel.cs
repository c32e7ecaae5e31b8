namespace Galnevo.PCL.ViewModels
{
    #region namespaces

     using Galnevo.PCL.BaseMvvm;

    #endregion

    /// <summary>
    /// view model for the BottomPanel
    /// </summary>
    public class BottomPanelViewModel : BaseViewModel
    {
    }
}
