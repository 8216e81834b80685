/*
 * Static helpers that decrypt strings: RSA with a PEM private key, and AES-256-CBC with the IV
 * carried at the end of the input. Both swallow failures. The RSA path returns an empty string,
 * and AESDecrypt returns null when decoding or decryption fails inside its try block.
 */
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace MonoPoker.Utilities
{
    public static class Cipher
    {
        #region publics

        /// <summary>
        /// Passes both arguments straight through to PrivateKeyFromPemFile.
        /// </summary>
        public static string GetPrivateKey(string privateKeyPem, string encryptedValue)
        {
            return PrivateKeyFromPemFile(privateKeyPem, encryptedValue);
        }

        /// <summary>
        /// Reads the PEM text as a key pair and converts its BouncyCastle CRT private key to .NET
        /// RSAParameters. It then decrypts the Base64 cipher text with OAEP padding (the true flag)
        /// and decodes the result as UTF-8. If ReadObject yields anything other than a key pair,
        /// the cast gives null and the exception that follows also ends in an empty string.
        /// </summary>
        public static string PrivateKeyFromPemFile(string privatePemFile, string cipherText)
        {
            try
            {
                using (TextReader reader = new StringReader(privatePemFile))
                {
                    var passkeyBytes = Convert.FromBase64String(cipherText);
                    var keyPair = new PemReader(reader).ReadObject() as AsymmetricCipherKeyPair;
                    var csp = new RSACryptoServiceProvider();
                    var privateKeyParams = DotNetUtilities.ToRSAParameters(keyPair.Private as RsaPrivateCrtKeyParameters);
                    csp.ImportParameters(privateKeyParams);
                    var plainText = csp.Decrypt(passkeyBytes, true);
                    return UTF8Encoding.UTF8.GetString(plainText);
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The input is Base64 cipher text followed by exactly 24 Base64 characters, the encoded
        /// length of a 16-byte IV. The key is hex, and 64 hex digits give the 32 bytes of a 256-bit
        /// key. Example: a 68-character input splits into a 44-character payload and a 24-character
        /// IV.
        /// </summary>
        public static string AESDecrypt(string data, string Key)
        {
            // An input shorter than 24 characters makes Substring throw here, outside the try, so
            // the exception reaches the caller.
            string vector = data.Substring(data.Length - 24, 24);
            string payload = data.Substring(0, data.Length - 24);
            string plaintext = null;
            try
            {
                byte[] cipherText = Convert.FromBase64String(payload);
                byte[] iv = Convert.FromBase64String(vector);
                byte[] keybytes = FromHex(Key);
                // The decryptor below is built from keybytes and iv passed in directly, so it does
                // not depend on the order of these property settings.
                using (var rijndael = new RijndaelManaged()
                {
                    Key = keybytes,
                    IV = iv,
                    Mode = CipherMode.CBC,
                    Padding = PaddingMode.PKCS7,
                    BlockSize = 128,
                    KeySize = 256
                })
                {
                    using (var msDecrypt = new MemoryStream(cipherText))
                    using (var csDecrypt = new CryptoStream(msDecrypt, rijndael.CreateDecryptor(keybytes, iv), CryptoStreamMode.Read))
                    using (var srDecrypt = new StreamReader(csDecrypt))
                        plaintext = srDecrypt.ReadToEnd();

                    // Round-trips the text through UTF-8.
                    byte[] b = System.Text.Encoding.UTF8.GetBytes(plaintext);
                    plaintext = System.Text.Encoding.UTF8.GetString(b);
                }
            }
            catch (Exception ex)
            {
            }

            return plaintext;
        }

        /// <summary>
        /// Removes dashes, so "AB-CD" style input works, then turns each pair of hex digits into
        /// one byte. Integer division drops an odd final digit: "ABC" gives the single byte 0xAB. A
        /// non-hex character makes Convert.ToByte throw.
        /// </summary>
        public static byte[] FromHex(string hex)
        {
            hex = hex.Replace("-", "");
            byte[] raw = new byte[hex.Length / 2];
            for (int i = 0; i < raw.Length; i++)
            {
                raw[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return raw;
        }

        #endregion
    }
}
