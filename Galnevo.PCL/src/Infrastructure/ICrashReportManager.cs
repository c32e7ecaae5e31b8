/*
 * Contract for crash reporting: initialize with a Raygun key and user, toggle activation, query
 * whether it is enabled, and send exceptions with optional tags and custom data.
 */
using System;
using System.Collections.Generic;

namespace Galnevo.PCL.Infrastructure
{
    public interface ICrashReportManager
    {
        void Initialize(string raygunApiKey, string user);
        void ToggleActivation();
        void SendException(Exception ex, Dictionary<int, string> customData = null);
        void SendException(Exception ex, List<string> tagList, Dictionary<int, string> customData = null);
        bool IsEnabled();
    }
}
