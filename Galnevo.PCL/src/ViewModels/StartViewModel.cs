/*
 * View model that exposes the injected download manager and culture resolver as settable
 * properties and keeps the close service for logging out. Building it has a side effect: the
 * notification handler is asked to show a notification if one is needed.
 */
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Galnevo.PCL.BaseMvvm;
using Galnevo.PCL.Infrastructure;
using Galnevo.PCL.Interfaces;
using System.Threading.Tasks;

namespace Galnevo.PCL.ViewModels
{
  public class StartViewModel : BaseViewModel
  {
    #region services

    private readonly ICloseService closeService;

    #endregion services

    private CultureInfoResolver cultureInfoReslover;
    private DownloadManager downloadManager;

    #region implementations of base methods

    public StartViewModel(DownloadManager downloadManager, CultureInfoResolver cultureInfoReslover, ICloseService closeService, INotificationHandler notificationHandler)
    {
      this.DownloadManager = downloadManager;
      this.CultureInfoReslover = cultureInfoReslover;
      this.closeService = closeService;

      // This runs on every construction, so each new instance may show a notification.
      notificationHandler.ShowNotificationIfNecessary();
    }

    #endregion implementations of base methods

    #region properties

    public CultureInfoResolver CultureInfoReslover
    {
      get { return cultureInfoReslover; }
      set { cultureInfoReslover = value; }
    }

    public DownloadManager DownloadManager
    {
      get { return downloadManager; }
      set { downloadManager = value; }
    }

    #endregion properties

    public void Logout()
    {
      // Logout returns without waiting; LogoutAsync runs on a thread-pool task and is passed null.
      Task.Run(async () =>
      {
        await closeService.LogoutAsync(null);
      });
    }
  }
}
