using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Silverlight;
using Xunit;

namespace PelreDex.Tests
{
    public class FallingBallTests
    {
        /// <summary>
        /// Makes a code as the stored ones were made, with the password and salt that Decrypt holds.
        /// </summary>
        internal static string MakeCode(string plain) {
            // PBKDF2 with SHA1, 1000 rounds, 48 bytes: the first 32 are the AES-256 key and the
            // last 16 the IV. Any change here must match Decrypt, or the codes will not
            // round-trip.
            byte[] keyAndIV = Rfc2898DeriveBytes.Pbkdf2("DECRYPTION_PASSWORD_PLACEHOLDER",
                Encoding.UTF8.GetBytes("DECRYPTION_SALT_PLACEHOLDER"), 1000, HashAlgorithmName.SHA1, 48);
            using (Aes aes = Aes.Create()) {
                aes.Key = keyAndIV.Take(32).ToArray();
                aes.IV = keyAndIV.Skip(32).ToArray();
                byte[] bytes = Encoding.UTF8.GetBytes(plain);
                // Aes.Create defaults to CBC with PKCS7 padding, and the cipher text is sent as
                // Base64 like the stored codes.
                return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        [Fact]
        public void StartShowsItsMainPage() {
            var app = new fallingBall.App();
            Plugin.Start(app);
            Assert.IsType<fallingBall.MainPage>(app.RootVisual);
        }

        [Fact]
        public void DecryptGivesBackTheTextOfACodeAndRejectsMalformedBase64() {
            string url = "http://127.0.0.1:8080/wallpapers/1920x1200.jpg";
            Assert.Equal(url, fallingBall.MainPage.Decrypt(MakeCode(url)));
            Assert.Throws<FormatException>(() => fallingBall.MainPage.Decrypt("not base64!"));
        }
    }
}
