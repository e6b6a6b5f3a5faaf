using System;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace fallingBall
{
    public partial class MainPage : UserControl
    {
        public MainPage() {
            InitializeComponent();
        }

        /// <summary>
        /// Decodes one Base64 code and decrypts it with AES, using a key and IV both derived from a
        /// fixed password and salt. A malformed Base64 string throws FormatException, and a wrong
        /// key or bad padding throws CryptographicException when the stream closes.
        /// </summary>
        public static string Decrypt(string base64Input) {
            var input = Convert.FromBase64String(base64Input);
            var salt = Encoding.UTF8.GetBytes("DECRYPTION_SALT_PLACEHOLDER");

            var algo = new AesManaged();
            var deriveBytes = new Rfc2898DeriveBytes("DECRYPTION_PASSWORD_PLACEHOLDER", salt);
            // Index 0 of the legal sizes is used at its maximum, so block and key size follow
            // whatever the platform reports, not fixed numbers.
            algo.BlockSize = algo.LegalBlockSizes[0].MaxSize;
            algo.KeySize = algo.LegalKeySizes[0].MaxSize;
            // The key must be taken before the IV: both come from the same derived byte stream, so
            // swapping these two lines gives different values and breaks decryption of every
            // stored code.
            algo.Key = deriveBytes.GetBytes(algo.KeySize/8);
            algo.IV = deriveBytes.GetBytes(algo.BlockSize/8);

            var transform = algo.CreateDecryptor();
            var memoryStream = new System.IO.MemoryStream();
            var cryptoStream = new CryptoStream(memoryStream, transform, System.Security.Cryptography.CryptoStreamMode.Write);
            cryptoStream.Write(input, 0, input.Length);
            cryptoStream.Flush();
            // Close flushes the final block and strips padding; reading the memory stream before
            // this step would miss the last bytes.
            cryptoStream.Close();
            var decrypted = memoryStream.ToArray();
            return Encoding.UTF8.GetString(decrypted, 0, decrypted.Length);
        }
    }
}
