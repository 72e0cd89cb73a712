/*
 * Encrypts strings with Rijndael in CBC mode, using a key that PasswordDeriveBytes derives from a
 * password and salt, and returns the ciphertext as Base64. SetDecryptData reverses SetEncryptData
 * only when the password, salt, hash name, iteration count, vector and key size all match. Null or
 * empty input maps to an empty string in both directions, so an empty value survives a round trip
 * unchanged.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Utilities.Encryption
{
    /// <summary>
    /// Encrypt and decrypt string.
    /// </summary>
    public static class AESEncryption
    {
        /// <summary>
        /// Encrypts the string with a key derived from the password and salt and returns it as Base64.
        /// </summary>
        /// <param name="PlainText"></param>
        /// <param name="Password"></param>
        /// <param name="Salt"></param>
        /// <param name="HashAlgorithm"></param>
        /// <param name="PasswordIterations"></param>
        /// <param name="InitialVector"></param>
        /// <param name="KeySize"></param>
        /// <returns></returns>
        public static string SetEncryptData(string PlainText, string Password,
            string Salt = "Kosher", string HashAlgorithm = "SHA1", int PasswordIterations = 2,
            string InitialVector = "OFRna73m*aze01xY", int KeySize = 256)
        {
            try
            {
                // An empty plaintext gives "" without encrypting, and SetDecryptData turns "" back
                // into "".
                if (string.IsNullOrEmpty(PlainText))
                    return "";
                // With the default 128-bit block the vector must be exactly 16 bytes, so
                // InitialVector needs 16 ASCII characters or CreateEncryptor throws.
                byte[] initialVectorBytes = Encoding.ASCII.GetBytes(InitialVector);
                
                byte[] saltValueBytes = Encoding.ASCII.GetBytes(Salt);
                byte[] plainTextBytes = Encoding.UTF8.GetBytes(PlainText);
                var password = new PasswordDeriveBytes(Password, saltValueBytes, HashAlgorithm, PasswordIterations);
                // KeySize is in bits, so 256 asks for 32 derived bytes; the result must be a key
                // length Rijndael accepts.
                byte[] keyBytes = password.GetBytes(KeySize / 8);
                // Padding stays at the default PKCS7, so 20 plaintext bytes pad to 32 cipher bytes
                // and 44 Base64 characters; an exact multiple of 16 gains a full extra block.
                var rijndaelManaged = new RijndaelManaged { Mode = CipherMode.CBC };
                byte[] cipherTextBytes = null;
                using (ICryptoTransform encryptor = rijndaelManaged.CreateEncryptor(keyBytes, initialVectorBytes))
                {
                    using (var memoryStream = new MemoryStream())
                    {
                        using (var cryptoStream = new CryptoStream(memoryStream, encryptor,
                                                                   CryptoStreamMode.Write))
                        {
                            cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                            // FlushFinalBlock must run before ToArray, or the padded last block
                            // would be missing from the captured bytes.
                            cryptoStream.FlushFinalBlock();
                            cipherTextBytes = memoryStream.ToArray();
                            memoryStream.Close();
                            cryptoStream.Close();
                        }
                    }
                }
                rijndaelManaged.Clear();
                return Convert.ToBase64String(cipherTextBytes);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }


        /// <summary>
        /// Decrypts a Base64 string encrypted with the same password, salt and initial vector.
        /// </summary>
        /// <param name="CipherText"></param>
        /// <param name="Password"></param>
        /// <param name="Salt"></param>
        /// <param name="HashAlgorithm"></param>
        /// <param name="PasswordIterations"></param>
        /// <param name="InitialVector"></param>
        /// <param name="KeySize"></param>
        /// <returns></returns>
        public static string SetDecryptData(string CipherText, string Password,
            string Salt = "Kosher", string HashAlgorithm = "SHA1", int PasswordIterations = 2,
            string InitialVector = "OFRna73m*aze01xY", int KeySize = 256)
        {
            try
            {

                if (string.IsNullOrEmpty(CipherText))
                    return "";
                byte[] initialVectorBytes = Encoding.ASCII.GetBytes(InitialVector);

                byte[] saltValueBytes = Encoding.ASCII.GetBytes(Salt);
                
                // Text that is not valid Base64 throws FormatException here, before any decryption
                // starts.
                byte[] cipherTextBytes = Convert.FromBase64String(CipherText);
                var password = new PasswordDeriveBytes(Password, saltValueBytes, HashAlgorithm, PasswordIterations);
                byte[] keyBytes = password.GetBytes(KeySize / 8);
                var rijndaelManaged = new RijndaelManaged { Mode = CipherMode.CBC };
                // With padding the plaintext is always shorter than the ciphertext, so a buffer of
                // cipher length is big enough.
                var plainTextBytes = new byte[cipherTextBytes.Length];
                int returnByteCount = 0;
                using (ICryptoTransform decryptor = rijndaelManaged.CreateDecryptor(keyBytes, initialVectorBytes))
                {
                    using (var memoryStream = new MemoryStream(cipherTextBytes))
                    {
                        using (var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                        {
                            int readByteCount;
                            // Read can return fewer bytes than asked, so the offset keeps growing
                            // until Read returns 0; a wrong key, salt or vector usually fails the
                            // padding check and throws CryptographicException.
                            while ((readByteCount = cryptoStream.Read(plainTextBytes, returnByteCount, plainTextBytes.Length - returnByteCount)) > 0)
                                returnByteCount += readByteCount;
                            memoryStream.Close();
                            cryptoStream.Close();
                        }
                    }
                }
                rijndaelManaged.Clear();
                // returnByteCount excludes the padding, so only the real plaintext bytes are
                // decoded.
                return Encoding.UTF8.GetString(plainTextBytes, 0, returnByteCount);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
    }
}
