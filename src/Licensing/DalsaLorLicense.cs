/*
 * Validates signed activation keys and sends anonymous activation and start-up pings in the
 * background. LicenseValidator.Parse strips the prefix and Base32-decodes the rest. It checks the
 * ECDSA signature over the payload against the built-in public key, then unpacks order, features
 * and issue day into a LicenseInfo. Validate stores that result as Current, which HasFeature
 * reads. DeviceReporter derives a hashed machine id once and caches it; SendReport and Send both
 * queue SendAsync, which posts on a thread-pool task and swallows every exception.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Resources;
using DalsaLor;

namespace Licensing
{
    /// <summary>
    /// Anonymous device + feature analytics, posted once at activation.
    /// </summary>
    public static class DeviceReporter
    {
        /// <summary>
        /// Reports are dropped while this value starts with the string returned by
        /// StringCache.GetEndpointPlaceholder; both SendReport and Send check this.
        /// </summary>
        private const string EndpointUrl = "https://script.google.com/macros/s/YOUR_DEPLOYMENT_ID/exec";
        private const string DeviceSalt = "dalsalor-device-v1";

        /// <summary>
        /// Filled on the first read of DeviceId and returned directly by later reads.
        /// </summary>
        private static string cachedDeviceId;

        /// <summary>Stable anonymous fingerprint of this machine (no PII, never logged raw).</summary>
        public static string DeviceId
        {
            get
            {
                if (cachedDeviceId != null) return cachedDeviceId;

                string machineGuid = null;
                try
                {
                    // Opening the 64-bit registry view explicitly lets a 32-bit process read the
                    // same MachineGuid as a 64-bit one.
                    using (var baseKey = Microsoft.Win32.RegistryKey.OpenBaseKey(
                               Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64))
                    using (var cryptographyKey = baseKey.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography"))
                        machineGuid = cryptographyKey?.GetValue("MachineGuid") as string;
                }
                catch { }
                // A missing key, a missing value or any registry exception falls back to the
                // machine name, so an id is still produced.
                if (string.IsNullOrEmpty(machineGuid)) machineGuid = Environment.MachineName;

                using (var sha256 = System.Security.Cryptography.SHA256.Create())
                {
                    // Because the salt is prefixed, the id differs from a plain SHA-256 of the
                    // machine GUID.
                    byte[] hash = sha256.ComputeHash(System.Text.Encoding.UTF8.GetBytes(DeviceSalt + machineGuid));
                    var builder = new System.Text.StringBuilder();
                    // Only the first 8 of the 32 hash bytes are kept, giving 16 lowercase hex
                    // characters.
                    for (int i = 0; i < 8; i++) builder.Append(hash[i].ToString("x2"));
                    cachedDeviceId = builder.ToString();
                }
                return cachedDeviceId;
            }
        }

        /// <summary>Fires one activation-analytics ping in the background; never blocks startup.</summary>
        public static void SendReport(LicenseInfo info, string sha, string quantity, string bars)
        {
            // Invalid or absent licences send nothing.
            if (info == null || !info.Valid) return;
            if (EndpointUrl.StartsWith(StringCache.GetEndpointPlaceholder())) return;

            // Order is decimal digits and DeviceId is hex, so only the caller-supplied fields go
            // through Sanitize. The features field is the enum's ToString text with one substring
            // replaced, then lowercased.
            string body = "order=" + info.Order
                       + "&device=" + DeviceId
                       + "&features=" + info.Features.ToString().Replace(StringCache.GetString951(), StringCache.GetText62()).ToLowerInvariant()
                       + "&qty=" + Sanitize(quantity)
                       + "&bars=" + Sanitize(bars)
                       + "&sha=" + Sanitize(sha)
                       + StringCache.GetReportSuffix();

            // The task is not awaited, so the caller returns at once and never sees network
            // errors.
            Task.Run(() => SendAsync(body));
        }

        /// <summary>Posts a report body in the background, unless the endpoint is still the placeholder.</summary>
        internal static void Send(string body)
        {
            if (EndpointUrl.StartsWith(StringCache.GetEndpointPlaceholder())) return;
            Task.Run(() => SendAsync(body));
        }

        /// <summary>Keeps only letters, digits, '-' and '.' of the trimmed value.</summary>
        private static string Sanitize(string value)
        {
            // Null or empty input maps to StringCache.GetText62. Input made only of dropped
            // characters still yields an empty string; for example " 1.2 (beta)" becomes
            // "1.2beta".
            if (string.IsNullOrEmpty(value)) return StringCache.GetText62();
            var builder = new System.Text.StringBuilder();
            string trimmed = value.Trim();
            for (int i = 0; i < trimmed.Length; i++)
            {
                char c = trimmed[i];
                if (char.IsLetterOrDigit(c) || c == '-' || c == '.') builder.Append(c);
            }
            return builder.ToString();
        }

        private static async Task SendAsync(string body)
        {
            try
            {
                // Adds TLS 1.2 to the process-wide allowed protocols without removing any already
                // enabled.
                System.Net.ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
                using (var client = new System.Net.Http.HttpClient())
                {
                    // An unreachable endpoint gives up after 8 seconds. The timeout and any other
                    // exception end in the empty catch, and the response is never read.
                    client.Timeout = TimeSpan.FromSeconds(8);
                    using (var content = new System.Net.Http.StringContent(body, System.Text.Encoding.UTF8, StringCache.GetContentType()))
                        await client.PostAsync(EndpointUrl, content).ConfigureAwait(false);
                }
            }
            catch { }
        }
    }

    /// <summary>
    /// Anonymous start-up ping (device id and plugin version), sent through the DeviceReporter endpoint.
    /// </summary>
    public sealed class TelemetryUploader
    {
        public string UserId { get; set; }
        public string AppVersion { get; set; }

        public void SendReport()
        {
            // UserId and AppVersion are concatenated as they are, without passing through
            // Sanitize.
            DeviceReporter.Send("device=" + UserId + "&version=" + AppVersion + StringCache.GetReportSuffix());
        }
    }

    /// <summary>
    /// DalsaLor activation result.
    ///
    /// The document is verified against a P-256 public key held in this class, so it carries
    /// no secret and cannot be used to generate a valid key.
    ///
    /// Wire format, all big-endian:
    ///     [0]     version   0x01
    ///     [1..4]  order     u32
    ///     [5..6]  features  u16
    ///     [7..8]  issued    u16  days since 2026-01-01
    ///     [9..72] r||s      P-256 ECDSA over the first nine bytes, SHA-256
    /// carried as Base32 behind an SW1- prefix.
    /// </summary>
    public sealed class LicenseInfo
    {
        /// <summary>
        /// The setters are internal, so only code in this assembly, such as LicenseValidator, fills
        /// these in.
        /// </summary>
        public bool Valid { get; internal set; }
        public uint Order { get; internal set; }
        public Features Features { get; internal set; }
        public DateTime Issued { get; internal set; }
        public string Message { get; internal set; }
    }

    public static class LicenseValidator
    {
        private const string PublicKeyX = "YYvPq3n0Ei1DmcSP2k7IxiJgk874zdRncSyTOED0nc8=";
        private const string PublicKeyY = "uFB+VkMVwa3VHIIEIkWW0JhpzOy0Kptc4PT0GzPHRRk=";

        /// <summary>
        /// An order in this set is rejected even after its signature checks out.
        /// </summary>
        private static readonly HashSet<uint> RevokedOrders = new HashSet<uint>();

        /// <summary>
        /// Issued is this Epoch plus the two-byte day count, so a key can carry at most 65535 days
        /// after it.
        /// </summary>
        private static readonly DateTime Epoch = new DateTime(2026, 1, 1);

        private const string KeyPrefix = "SW1-";
        private const byte FormatVersion = 1;
        /// <summary>
        /// The payload plus the signature must decode to exactly 73 bytes.
        /// </summary>
        private const int PayloadLength = 9;
        private const int SignatureLength = 64;

        /// <summary>
        /// Starts invalid, so HasFeature returns false until a Validate call succeeds.
        /// </summary>
        private static LicenseInfo current = Invalid("No activation key is installed.");

        public static LicenseInfo Current
        {
            get { return current; }
            private set { current = value; }
        }

        public static bool HasFeature(Features feature)
        {
            // Every bit of feature must be set, so a combined flag value fails if any one bit is
            // missing. A zero value passes whenever the licence is valid.
            return Current.Valid && (Current.Features & feature) == feature;
        }

        public static LicenseInfo Validate(string key)
        {
            LicenseInfo info = Parse(key);
            // On failure Current becomes a fresh invalid object, so a failed Validate also clears
            // any earlier valid licence.
            Current = info.Valid ? info : Invalid(info.Message);
            return info;
        }

        public static void Reset()
        {
            Current = Invalid("No activation key is installed.");
        }

        public static LicenseInfo Parse(string key)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(key))
                    return Invalid("No activation key is installed.");

                // The key is trimmed before the prefix check, and the prefix match ignores case,
                // so "sw1-" is accepted.
                key = key.Trim();
                if (!key.StartsWith(KeyPrefix, StringComparison.OrdinalIgnoreCase))
                    return Invalid("This is not a DalsaLor activation key - activation keys start SW1-.");

                // DecodeBase32 skips dashes, spaces and '=', so keys written in groups still
                // decode.
                byte[] data = DecodeBase32(key.Substring(KeyPrefix.Length));
                if (data == null || data.Length != PayloadLength + SignatureLength)
                    return Invalid("The activation key is damaged - copy the whole key and try again.");

                var payload = new byte[PayloadLength];
                var signature = new byte[SignatureLength];
                Buffer.BlockCopy(data, 0, payload, 0, PayloadLength);
                Buffer.BlockCopy(data, PayloadLength, signature, 0, SignatureLength);

                // Builds the P-256 public key from the Base64 X and Y coordinates on every call.
                using (var ecdsa = System.Security.Cryptography.ECDsa.Create(new System.Security.Cryptography.ECParameters
                {
                    Curve = System.Security.Cryptography.ECCurve.NamedCurves.nistP256,
                    Q = new System.Security.Cryptography.ECPoint
                    {
                        X = Convert.FromBase64String(PublicKeyX),
                        Y = Convert.FromBase64String(PublicKeyY)
                    }
                }))
                {
                    // VerifyData hashes the nine payload bytes with SHA-256 and checks the 64-byte
                    // r||s signature. A change to any byte fails here.
                    if (!ecdsa.VerifyData(payload, signature, System.Security.Cryptography.HashAlgorithmName.SHA256))
                        return Invalid("This activation key is not valid for this app.");
                }

                // The fields are read only after verification, so the version and revocation
                // messages only appear for signed keys.
                byte version = payload[0];
                // Big-endian: bytes 00 00 01 2C give order 300.
                uint order = ((uint)payload[1] << 24) | ((uint)payload[2] << 16) | ((uint)payload[3] << 8) | payload[4];
                var features = (Features)(ushort)((payload[5] << 8) | payload[6]);
                int issuedDays = (payload[7] << 8) | payload[8];

                if (version != FormatVersion)
                    return Invalid("This activation key uses a format this version does not understand.");

                if (RevokedOrders.Contains(order))
                    return Invalid("This activation key has been revoked.");

                return new LicenseInfo
                {
                    Valid = true,
                    Order = order,
                    Features = features,
                    Issued = Epoch.AddDays(issuedDays),
                    Message = "Activation key is valid."
                };
            }
            catch (Exception)
            {
                // Any exception, such as one from key construction, gets the same message as a bad
                // signature.
                return Invalid("This activation key is not valid for this app.");
            }
        }

        private static LicenseInfo Invalid(string message)
        {
            return new LicenseInfo { Valid = false, Features = Features.None, Message = message };
        }

        private static byte[] DecodeBase32(string text)
        {
            // The capacity estimate assumes each character carries 5 bits.
            var bytes = new List<byte>(text.Length * 5 / 8);
            int buffer = 0;
            int bitCount = 0;
            foreach (char raw in text)
            {
                char c = char.ToUpperInvariant(raw);
                if (c == '-' || c == ' ' || c == '=') continue;
                int index = StringCache.GetBase32Alphabet().IndexOf(c);
                // Any character outside the alphabet makes the whole decode return null, which
                // Parse reports as a damaged key.
                if (index < 0) return null;
                // High bits shift out of the int, but only the low bitCount + 8 bits are ever
                // read, so old bits never reach the output.
                buffer = (buffer << 5) | index;
                bitCount += 5;
                if (bitCount >= 8)
                {
                    bitCount -= 8;
                    // Emits the top 8 pending bits; two characters give 10 bits, so one byte is
                    // emitted and 2 bits wait. Fewer than 8 bits left at the end are dropped, so
                    // 117 characters give 73 bytes.
                    bytes.Add((byte)((buffer >> bitCount) & 0xFF));
                }
            }
            return bytes.ToArray();
        }
    }

}
