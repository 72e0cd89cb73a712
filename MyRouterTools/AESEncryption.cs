#region

using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using Logger_Handdler;

#endregion

namespace MyRouterTools
{
    /// <summary>
    /// Advanced Encryption Standard (AES)
    /// Output message Encryption and Decryption
    /// </summary>
    public static class AESEncryption
    {
        /// <summary>
        /// Message Encryption
        /// </summary>
        /// <param name="PlainText">Message text</param>
        /// <param name="Password">Encryption password</param>
        /// <param name="Salt">Encryption Salt</param>
        /// <param name="HashAlgorithm"></param>
        /// <param name="PasswordIterations"></param>
        /// <param name="InitialVector"></param>
        /// <param name="KeySize"></param>
        /// <returns></returns>
        public static string SetEncryptData(string PlainText, 
                                            string Password, 
                                            string Salt = "SALT_PLACEHOLDER", 
                                            string HashAlgorithm = "SHA1",
                                            int PasswordIterations = 2,
                                            string InitialVector = "IV_PLACEHOLDER16",
                                            int KeySize = 256)
        {
            try
            {
                if (string.IsNullOrEmpty(PlainText))
                    return "";

                //Convert strings into byte arrays
                byte[] InitialVectorBytes = Encoding.ASCII.GetBytes(InitialVector);
                byte[] SaltValueBytes = Encoding.ASCII.GetBytes(Salt);
                byte[] PlainTextBytes = Encoding.UTF8.GetBytes(PlainText);

                //First, we must create a password, from which the key will be derived.
                //This password will be generated from the specified passphrase and 
                //salt value. The password will be created using the specified hash 
                //algorithm. Password creation can be done in several iterations.
                PasswordDeriveBytes password = new PasswordDeriveBytes(Password, SaltValueBytes, HashAlgorithm, PasswordIterations);

                //Use the password to generate pseudo-random bytes for the encryption key. Specify the
                //size of the key in bytes (instead of bits).
                byte[] KeyBytes = password.GetBytes(KeySize / 8);

                //Create uninitialized Rijndael encryption object.
                RijndaelManaged symmetricKey = new RijndaelManaged();

                //It is reasonable to set encryption mode to Cipher Block Chaining (CBC).
                //Use default options for other symmetric key parameters.
                symmetricKey.Mode = CipherMode.CBC;

                byte[] CipherTextBytes = null;

                //Generate encryptor from the existing key bytes and initialization vector. 
                //Key size will be defined based on the number of the key bytes.
                using (ICryptoTransform encryptor = symmetricKey.CreateEncryptor(KeyBytes, InitialVectorBytes))
                {
                    //Define memory stream which will be used to hold encrypted data.
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        //Define cryptographic stream (always use Write mode for encryption).
                        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                        {
                            // Start encrypting.
                            cryptoStream.Write(PlainTextBytes, 0, PlainTextBytes.Length);

                            // Finish encrypting.
                            cryptoStream.FlushFinalBlock();

                            // Convert our encrypted data from a memory stream into a byte array.
                            CipherTextBytes = memoryStream.ToArray();

                            // Close both streams.
                            memoryStream.Close();

                            cryptoStream.Close();
                        }
                    }
                }

                //Clear all classes
                symmetricKey.Clear();

                InitialVectorBytes = null;
                SaltValueBytes = null;
                password = null;
                KeyBytes = null;

                //Convert encrypted data into a base64-encoded string.
                return System.Convert.ToBase64String(CipherTextBytes);
            }
            catch(Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AESEncryption::SetEncryptData()", ex.Message, ex.StackTrace);
                return string.Empty;
            }
        }

        /// <summary>
        /// Message Decryption
        /// </summary>
        /// <param name="CipherText">Encryption text</param>
        /// <param name="Password">Encryption password</param>
        /// <param name="Salt">Encryption Salt</param>
        /// <param name="HashAlgorithm"></param>
        /// <param name="PasswordIterations"></param>
        /// <param name="InitialVector"></param>
        /// <param name="KeySize"></param>
        /// <returns></returns>
        public static string SetDecryptData(string CipherText, 
                                            string Password, 
                                            string Salt = "SALT_PLACEHOLDER", 
                                            string HashAlgorithm = "SHA1", 
                                            int PasswordIterations = 2,
                                            string InitialVector = "IV_PLACEHOLDER16",
                                            int KeySize = 256)
        {
            try
            {
                if (string.IsNullOrEmpty(CipherText))
                    return "";
            
                //Convert strings defining encryption key characteristics into byte arrays
                byte[] InitialVectorBytes = Encoding.ASCII.GetBytes(InitialVector);
                byte[] SaltValueBytes = Encoding.ASCII.GetBytes(Salt);

                //Convert our ciphertext into a byte array
                byte[] CipherTextBytes = System.Convert.FromBase64String(CipherText);

                //First, we must create a password, from which the key will be generated
                //Password generation is done by using the same name, salt and the value 
                //used during encryption
                PasswordDeriveBytes password = new PasswordDeriveBytes(Password, SaltValueBytes, HashAlgorithm, PasswordIterations);

                //Use the password to generate pseudo-random bytes for the encryption key. 
                //Specify the size of the key in bytes (instead of bits)
                byte[] KeyBytes = password.GetBytes(KeySize / 8);

                //Create uninitialized Rijndael encryption object.
                RijndaelManaged symmetricKey = new RijndaelManaged();

                //It is reasonable to set encryption mode to Cipher Block Chaining (CBC).
                //Use default options for other symmetric key parameters.
                symmetricKey.Mode = CipherMode.CBC;

                //Allocate a buffer as long as the cipher text
                byte[] PlainTextBytes = new byte[CipherTextBytes.Length];
                int DecryptedByteCount = 0;

                //Generate decryptor from the existing key bytes and initialization vector
                //Key size will be defined based on the number of the key bytes
                using (ICryptoTransform decryptor = symmetricKey.CreateDecryptor(KeyBytes, InitialVectorBytes))
                {
                    //Define memory stream which holds the encrypted data.
                    using (MemoryStream memoryStream = new MemoryStream(CipherTextBytes))
                    {
                        //Define cryptographic stream (always use Read mode for decryption)
                        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                        {
                            // Since at this point we don't know what the size of decrypted data
                            //will be, allocate the buffer long enough to hold ciphertext
                            //plaintext is never longer than ciphertext; one Read may return
                            //fewer bytes, so read until the stream ends
                            int ReadByteCount;
                            while ((ReadByteCount = cryptoStream.Read(PlainTextBytes, DecryptedByteCount, PlainTextBytes.Length - DecryptedByteCount)) > 0)
                                DecryptedByteCount += ReadByteCount;

                            memoryStream.Close();
                            cryptoStream.Close();
                        }
                    }
                }

                //Clear all classes
                symmetricKey.Clear();

                InitialVectorBytes = null;
                SaltValueBytes = null;
                CipherTextBytes = null;
                password = null;
                KeyBytes = null;

                //Return to user decrypted data
                return System.Text.Encoding.UTF8.GetString(PlainTextBytes, 0, DecryptedByteCount);
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AESEncryption::SetDecryptData()", ex.Message, ex.StackTrace);
                return string.Empty;
            }
        }
    }
}
