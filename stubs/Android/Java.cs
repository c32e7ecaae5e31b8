// Stand-in for Android (Mono.Android): the Java.Lang, Java.Util and Java.IO types the app uses.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public interface ICharSequence
    {
    }

    public class Object : IDisposable
    {
        public Object()
        {
        }

        /// <summary>
        /// The handle and ownership are ignored; no Java peer object exists behind any Object in
        /// this stub.
        /// </summary>
        protected Object(IntPtr handle, JniHandleOwnership transfer)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public static implicit operator Object(int value) => new Integer(value);

        public static implicit operator Object(string value) => value == null ? null : new String(value);

        public static explicit operator int(Object value) => ((Integer)value).Value;
    }

    public sealed class String : Object, ICharSequence
    {
        private readonly string value;

        public String(string value)
        {
            this.value = value ?? string.Empty;
        }

        public override string ToString() => this.value;
    }

    internal sealed class Integer : Object
    {
        internal readonly int Value;

        internal Integer(int value)
        {
            this.Value = value;
        }

        public override string ToString() => this.Value.ToString();
    }

    public static class JavaSystem
    {
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }
}

namespace Java.Util
{
    public sealed class Locale : Java.Lang.Object
    {
        public Locale(string language, string country)
        {
            this.Language = (language ?? string.Empty).ToLowerInvariant();
            this.Country = (country ?? string.Empty).ToUpperInvariant();
        }

        public string Language { get; }

        public string Country { get; }

        public override string ToString() => this.Country.Length == 0 ? this.Language : this.Language + "_" + this.Country;
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path)
        {
            this.AbsolutePath = System.IO.Path.GetFullPath(path);
        }

        public string AbsolutePath { get; }

        public override string ToString() => this.AbsolutePath;
    }
}
