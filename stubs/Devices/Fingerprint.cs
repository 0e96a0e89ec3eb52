// Stand-in of Plugin.Fingerprint: a sensor that is available once the launcher enrols a finger; the launcher's Touch answers a prompt.
using System;
using System.Threading.Tasks;
using Plugin.Fingerprint.Abstractions;

namespace Plugin.Fingerprint.Abstractions
{
    public enum FingerprintAuthenticationResultStatus
    {
        Unknown,
        Succeeded,
        FallbackRequested,
        Failed,
        Canceled,
        TooManyAttempts,
        UnknownError,
        NotAvailable,
        Denied
    }

    public class FingerprintAuthenticationResult
    {
        public FingerprintAuthenticationResult(FingerprintAuthenticationResultStatus status)
        {
            Status = status;
        }

        public FingerprintAuthenticationResultStatus Status { get; }
        public bool Authenticated => Status == FingerprintAuthenticationResultStatus.Succeeded;
    }

    public class AuthenticationRequestConfiguration
    {
        public AuthenticationRequestConfiguration(string title, string reason)
        {
            Title = title;
            Reason = reason;
        }

        public string Title { get; }
        public string Reason { get; }
        public string FallbackTitle { get; set; }
        public string CancelTitle { get; set; }
        public bool AllowAlternativeAuthentication { get; set; }
    }
}

namespace Plugin.Fingerprint
{
    public static class CrossFingerprint
    {
        private static readonly object Gate = new object();
        private static TaskCompletionSource<FingerprintAuthenticationResult> pending;
        private static Func<object> activityResolver;

        public static FingerprintImplementation Current { get; } = new FingerprintImplementation();
        public static bool Enrolled { get; set; }
        public static bool Waiting => pending != null;

        public static void SetCurrentActivityResolver(Func<object> resolver)
        {
            activityResolver = resolver;
        }

        public static void Touch(bool match)
        {
            Complete(match ? FingerprintAuthenticationResultStatus.Succeeded : FingerprintAuthenticationResultStatus.Failed);
        }

        internal static Task<FingerprintAuthenticationResult> Prompt(AuthenticationRequestConfiguration config)
        {
            if (!Enrolled)
            {
                return Task.FromResult(new FingerprintAuthenticationResult(FingerprintAuthenticationResultStatus.NotAvailable));
            }
            Complete(FingerprintAuthenticationResultStatus.Canceled);
            var prompt = new TaskCompletionSource<FingerprintAuthenticationResult>();
            lock (Gate)
            {
                pending = prompt;
            }
            Console.Out.WriteLine("[fingerprint] " + (config.Title + " " + config.Reason).Trim());
            return prompt.Task;
        }

        private static void Complete(FingerprintAuthenticationResultStatus status)
        {
            TaskCompletionSource<FingerprintAuthenticationResult> prompt;
            lock (Gate)
            {
                prompt = pending;
                pending = null;
            }
            prompt?.TrySetResult(new FingerprintAuthenticationResult(status));
        }
    }

    public class FingerprintImplementation
    {
        public Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false)
        {
            return Task.FromResult(CrossFingerprint.Enrolled);
        }

        public Task<FingerprintAuthenticationResult> AuthenticateAsync(string reason)
        {
            return AuthenticateAsync(new AuthenticationRequestConfiguration(string.Empty, reason));
        }

        public Task<FingerprintAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration config)
        {
            return CrossFingerprint.Prompt(config);
        }
    }
}
