/*
 * Shared string constants for HTTP communication. They hold the names of custom and standard
 * request headers (client version and name, tenant, X-Requested-With, If-Modified-Since, and the
 * fallback user name, password and token) and one value, ApiHttpRequest. Senders and receivers
 * that reference these constants use the same spelling.
 */
namespace Zenrizo.BRAVITOR.Common.Core.Infrastructure
{
    public static class HttpCommunicationConfig
    {
        public const string ApiHttpRequestValue = "ApiHttpRequest";
        public const string VersionHeaderName = "BRAVITOR-ClientVersion";
        public const string ClientHeaderName = "BRAVITOR-ClientName";
        public const string TenantHeaderName = "TenantId";
        public const string XRequestedWithHeaderName = "X-Requested-With";
        public const string IfModifiedSinceHeaderName = "If-Modified-Since";
        public const string FallbackUserNameHeaderName = "BRAVITOR-Fallback-UserName";
        public const string FallbackPasswordHeaderName = "BRAVITOR-Fallback-Password";
        public const string FallbackTokenHeaderName = "BRAVITOR-Fallback-Token";
    }
}
