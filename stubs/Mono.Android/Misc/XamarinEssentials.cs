// Stand-in for Xamarin.Essentials (NuGet 1.8.1 needs the Android workload): the device
// information the code reads (DeviceInfo.Manufacturer / Model / Platform), taken from the platform
// stand-in's Android.OS.Build as Essentials does on Android; SecureStorage as Essentials keeps it on
// Android (each value AES-GCM encrypted, in the preferences file PACKAGE.xamarinessentials under the
// MD5 hash of its key), with a stand-in for the device's Keystore: the app's AES key is kept in the
// device's data dir under keystore/, outside the app's preferences; and the Platform class the code
// imports with `using static` (no member of it is called).
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>Xamarin.Essentials.DevicePlatform.</summary>
    public readonly struct DevicePlatform : System.IEquatable<DevicePlatform>
    {
        readonly string name;

        DevicePlatform(string name) { this.name = name; }

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");
        public static DevicePlatform Unknown { get; } = new DevicePlatform("Unknown");

        public bool Equals(DevicePlatform other) => name == other.name;
        public override bool Equals(object obj) => obj is DevicePlatform p && Equals(p);
        public override int GetHashCode() => name?.GetHashCode() ?? 0;
        public override string ToString() => name ?? "";
        public static bool operator ==(DevicePlatform a, DevicePlatform b) => a.Equals(b);
        public static bool operator !=(DevicePlatform a, DevicePlatform b) => !a.Equals(b);
    }

    /// <summary>Xamarin.Essentials.DeviceInfo.</summary>
    public static class DeviceInfo
    {
        public static string Manufacturer => global::Android.OS.Build.Manufacturer;
        public static string Model => global::Android.OS.Build.Model;
        public static DevicePlatform Platform => DevicePlatform.Android;
    }

    /// <summary>Xamarin.Essentials.SecureStorage (Android): values encrypted with the app's key from the (stand-in) Keystore.</summary>
    public static class SecureStorage
    {
        const int IvSize = 12, TagSize = 16;
        static readonly object gate = new object();

        static string Alias => global::Android.App.Application.Context.PackageName + ".xamarinessentials";

        static global::Android.Content.ISharedPreferences Prefs =>
            global::Android.App.Application.Context.GetSharedPreferences(Alias, global::Android.Content.FileCreationMode.Private);

        public static Task<string> GetAsync(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
                throw new ArgumentNullException(nameof(key));
            lock (gate)
            {
                var stored = Prefs.GetString(Md5Hash(key), null);
                if (stored == null)
                    return Task.FromResult<string>(null);
                var data = Convert.FromBase64String(stored);
                var plain = new byte[data.Length - IvSize - TagSize];
                try
                {
                    using (var aes = new AesGcm(Key(), TagSize))
                        aes.Decrypt(data.AsSpan(0, IvSize), data.AsSpan(IvSize, plain.Length), data.AsSpan(IvSize + plain.Length), plain);
                }
                catch (CryptographicException)
                {
                    // as Essentials does when the Keystore's key no longer opens the value: forget it
                    Remove(key);
                    return Task.FromResult<string>(null);
                }
                return Task.FromResult(Encoding.UTF8.GetString(plain));
            }
        }

        public static Task SetAsync(string key, string value)
        {
            if (string.IsNullOrWhiteSpace(key))
                throw new ArgumentNullException(nameof(key));
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            lock (gate)
            {
                var plain = Encoding.UTF8.GetBytes(value);
                var data = new byte[IvSize + plain.Length + TagSize];
                RandomNumberGenerator.Fill(data.AsSpan(0, IvSize));
                using (var aes = new AesGcm(Key(), TagSize))
                    aes.Encrypt(data.AsSpan(0, IvSize), plain, data.AsSpan(IvSize, plain.Length), data.AsSpan(IvSize + plain.Length));
                Prefs.Edit().PutString(Md5Hash(key), Convert.ToBase64String(data)).Apply();
            }
            return Task.CompletedTask;
        }

        public static bool Remove(string key)
        {
            lock (gate)
                Prefs.Edit().Remove(Md5Hash(key)).Apply();
            return true;
        }

        static string Md5Hash(string key) => Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(key)));

        /// <summary>The Keystore stand-in: the app's AES key under keystore/ALIAS in the device's data dir, made on first use.</summary>
        static byte[] Key()
        {
            var path = Path.Combine(global::Android.App.Host.DataDir, "keystore", Alias);
            if (File.Exists(path))
                return File.ReadAllBytes(path);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var key = RandomNumberGenerator.GetBytes(32);
            File.WriteAllBytes(path, key);
            return key;
        }
    }

    /// <summary>Xamarin.Essentials.Platform. Only imported (`using static`); nothing of it is called.</summary>
    public static class Platform
    {
    }
}
