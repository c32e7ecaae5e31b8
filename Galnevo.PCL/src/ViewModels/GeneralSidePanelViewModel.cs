namespace Galnevo.PCL.ViewModels
{
    #region namespaces

     using Galnevo.PCL.BaseMvvm;

    #endregion

    /// <summary>
    /// The View Model of the SideSpecial View
    /// </summary>
    public class GeneralSidePanelViewModel : BaseViewModel
    {
    }
}
