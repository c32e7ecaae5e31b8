/*
 * Keeps the binder of the bound download service and signals once it can be used; on disconnect
 * the binder is cleared again.
 */
using System;
using Android.Content;
using Android.OS;

namespace Galnevo.Android.Services
{
    /// <summary>
    /// Connection to the bound DownloadService. Binder is null until OnServiceAvailable is raised.
    /// </summary>
    public class DownloadServiceConnection : Java.Lang.Object, IServiceConnection
    {
        public event Action OnServiceAvailable;

        public DownloadServiceBinder Binder { get; private set; }

        public void OnServiceConnected(ComponentName name, IBinder service)
        {
            // A binder of any other type leaves Binder null and raises nothing.
            this.Binder = service as DownloadServiceBinder;
            if (this.Binder != null)
            {
                this.OnServiceAvailable?.Invoke();
            }
        }

        public void OnServiceDisconnected(ComponentName name)
        {
            this.Binder = null;
        }
    }
}
