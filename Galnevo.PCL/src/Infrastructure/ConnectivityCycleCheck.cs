/*
 * Polls server reachability on a 10-second timer and reports it through OnReceiveInternetStatus.
 * Each run happens on the thread pool and counts the server as reachable when either the main or
 * the fallback server can be reached. It raises the event only when the result differs from
 * LastConnectionState or when a check was requested through TriggerConnectionCheck. Because the
 * state starts as Undetermined, the first run always reports.
 */
using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Galnevo.PCL.Interfaces;

namespace Galnevo.PCL.Infrastructure
{
    public class ConnectivityCycleCheck
    {
        private const double CheckConnectionTimeInterval = 10.0;

        private readonly ILogger logger;
        private readonly IServerConnectionStateProvider serverConnectionStateProvider;

        /// <summary>
        /// Set by TriggerConnectionCheck and cleared at the end of every run, so it forces the next
        /// completed run to report even when the state is unchanged.
        /// </summary>
        private bool connectionCheckTriggered;

        private ConnectionState lastConnectionState = ConnectionState.Undetermined;

        /// <summary>
        /// Starts as a no-op delegate so that it can be invoked without a null check.
        /// </summary>
        private Action<ConnectionState> _onReceiveInternetStatus = (state => {});

        public ConnectivityCycleCheck(ILogger logger, ITimerFactory timer,
                                      IServerConnectionStateProvider serverConnectionStateProvider)
        {
            timer.CreateTimer(CheckInternetConnection, TimeSpan.FromSeconds(CheckConnectionTimeInterval),
                              ErrorCallback);
            this.logger = logger;
            this.serverConnectionStateProvider = serverConnectionStateProvider;
        }

        public event Action<ConnectionState> OnReceiveInternetStatus
        {
            add { _onReceiveInternetStatus += value; }
            remove { _onReceiveInternetStatus -= value;  }
        }

        public ConnectionState LastConnectionState
        {
            get { return lastConnectionState; }
            private set { lastConnectionState = value; }
        }

        /// <summary>
        /// Awaits the run it starts, so the caller resumes only after the event, if any, has been
        /// raised.
        /// </summary>
        public async Task TriggerConnectionCheck()
        {
            connectionCheckTriggered = true;
            await CheckInternetConnection();
        }

        private Task CheckInternetConnection()
        {
            return Task.Run(() =>
            {
                if (serverConnectionStateProvider.CanConnectToServer || serverConnectionStateProvider.CanConnectToFallbackServer)
                {
                    // Example: with the last state Connected, the server still reachable and no
                    // trigger pending, no event is raised. Handlers run before LastConnectionState
                    // is updated, so during the event it still holds the previous value.
                    if (connectionCheckTriggered || LastConnectionState != ConnectionState.Connected)
                    { // either user has just clicked or connection state has changed
                        _onReceiveInternetStatus(ConnectionState.Connected);
                        LastConnectionState = ConnectionState.Connected;
                    }
                }
                else
                {
                    if (connectionCheckTriggered || LastConnectionState != ConnectionState.NotConnected)
                    { // either user has just clicked or connection state has changed
                        _onReceiveInternetStatus(ConnectionState.NotConnected);
                        LastConnectionState = ConnectionState.NotConnected;
                    }
                }

                connectionCheckTriggered = false;
            });
        }

        private void ErrorCallback(Exception e)
        {
            logger.Error("An error during the internet check occured", e);
        }

        public enum ConnectionState
        {
            Connected,

            NotConnected,

            Undetermined
        }
    }
}
