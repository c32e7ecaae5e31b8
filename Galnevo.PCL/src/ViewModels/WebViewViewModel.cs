/*
 * View model with no state or behaviour beyond what BaseViewModel provides.
 */
using Galnevo.PCL.BaseMvvm;

namespace Galnevo.PCL.ViewModels
{
  public class WebViewViewModel : BaseViewModel
  {
    public WebViewViewModel()
    { }
  }
}
