/*
 * Activates and verifies a product license. Activate sends an encrypted key, password, machine
 * fingerprint, license version and computer name to a web service and decrypts the reply. On
 * success it writes a signed XML license file and then calls VerifyLicense on that file.
 * VerifyLicense checks the file's signature against a key from a named RSA key container and reads
 * the registration fields back. It then either checks a beta end date locally or asks the web
 * service to validate the stored product code and password. Results reach callers through the four
 * events, the Licensed flag and Status; the public methods catch and log their own exceptions
 * rather than throw.
 */
using System;
using System.Management;
using System.Net;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Windows.Forms;
using System.Xml;

namespace MyRouter.License
{
    class MyRouterLicense
    {
        /// <summary>
        /// Raised by Activate when the service reports activation and, for beta keys, the end date
        /// has not passed; it fires before the license file is saved.
        /// </summary>
        public delegate void ActivateSuccess(object sender, LicenseArgs data);
        public event ActivateSuccess activateSuccess;
        /// <summary>
        /// Each On* wrapper passes this as sender whatever sender argument it gets, and it logs
        /// rather than rethrows a subscriber's exception, so a failing handler cannot abort the
        /// activation or verification step that raised the event.
        /// </summary>
        protected void OnActivateSuccess(object sender, LicenseArgs data)
        {
            try
            {
                if (activateSuccess != null)
                    activateSuccess(this, data);
            }
            catch (Exception ex)
            {
                string ticket = Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString();
                Logger_Handdler.LogFile.WriteLog(ticket, "License:::OnActivateSuccess", ex.Message, ex.StackTrace);
            }
        }
        /// <summary>
        /// Raised by Activate for the recognized failure replies, for an expired beta, and for any
        /// exception thrown during the request or parsing, with the text in LicenseArgs.Msg.
        /// </summary>
        public delegate void ActivateError(object sender, LicenseArgs data);
        public event ActivateError activateError;
        protected void OnActivateError(object sender, LicenseArgs data)
        {
            try
            {
                if (activateError != null)
                    activateError(this, data);
            }
            catch (Exception ex)
            {
                string ticket = Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString();
                Logger_Handdler.LogFile.WriteLog(ticket, "License:::OnActivateError", ex.Message, ex.StackTrace);
            }
        }
        public delegate void _LockFeatures(object sender, LicenseArgs data);
        public event _LockFeatures LockFeatures;
        protected void OnLockFeatures(object sender, LicenseArgs data)
        {
            try
            {
                // Status takes the lock reason before handlers run, so a LockFeatures handler can
                // read it; several callers pass a null message, which sets Status to null.
                Status = data.Msg;
                if (LockFeatures != null)
                    LockFeatures(this, data);
            }
            catch (Exception ex)
            {
                string ticket = Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString();
                Logger_Handdler.LogFile.WriteLog(ticket, "License:::OnLockFeatures", ex.Message, ex.StackTrace);
            }
        }
        /// <summary>
        /// Raised by VerifyLicense for an unexpired beta file or a full fingerprint match; the
        /// message may be null.
        /// </summary>
        public delegate void _UnlockFeatures(object sender, LicenseArgs data);
        public event _UnlockFeatures UnlockFeatures;
        protected void OnUnlockFeatures(object sender, LicenseArgs data)
        {
            try
            {
                if (UnlockFeatures != null)
                    UnlockFeatures(this, data);
            }
            catch (Exception ex)
            {
                string ticket = Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString();
                Logger_Handdler.LogFile.WriteLog(ticket, "License:::OnUnlockFeatures", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Key and IV for the Rijndael helpers. Both are converted with ASCII, one byte per
        /// character, so each must stay exactly 32 characters to fit the 256-bit key and block size
        /// those helpers set.
        /// </summary>
        private const string sKy = "REPLACE_WITH_32_CHAR_KEY_0000000";
        private const string sIV = "REPLACE_WITH_32_CHAR_IV_00000000";
        private const string AppName = "MyRouter";
        private const string AppVersion = "v2.x";
        /// <summary>
        /// Sent as a field in both the activation and the validation payloads.
        /// </summary>
        private const string LicenseVersion = "2";

        private Boolean isLicensed = false, isFree = false, isBeta = false, isActivating = false;
        /// <summary>
        /// endDate holds the beta expiry, parsed either from the activation reply or from the
        /// license file.
        /// </summary>
        DateTime endDate, validationDate;

        /// <summary>
        /// Registered_Password holds the password in its Encrypt form, both in memory after
        /// activation and in the saved XML; VerifyLicense decrypts it before sending it for
        /// validation.
        /// </summary>
        private string Registered_Email, Registered_Password, Registered_ProductCode;

        /// <summary>
        /// The setters are internal, so code outside the assembly can read the registration state
        /// but cannot change it.
        /// </summary>
        public string Email { get { return Registered_Email; } internal set { Registered_Email = value; } }
        public string Password { get { return Registered_Password; } internal set { Registered_Password = value; } }
        public string ProductCode { get { return Registered_ProductCode; } internal set { Registered_ProductCode = value; } }
        public Boolean Licensed { get{ return isLicensed; } internal set { isLicensed = value; } }
        public Boolean Beta { get { return isBeta; } internal set { isBeta = value; } }
        public DateTime BetaEndDate { get { return endDate; } internal set { endDate = value; } }
        public DateTime ValidationDate { get { return validationDate; } internal set { validationDate = value; } }

        string _status;
        public string Status { get { return _status; } internal set { _status = value; } }

        #region License activation/verification code

        /// <summary>
        /// Performs a synchronous HTTP POST and blocks the calling thread until the service
        /// replies. Recognized outcomes and exceptions end in an event; nothing is returned or
        /// thrown.
        /// </summary>
        public void Activate(string _Key, string _Password)
        {
            try
            {
                isActivating = true;

                WebRequest web = WebRequest.Create("http://license.example/webservice/activate.php?");

                // A null Proxy sends the request directly and ignores any system proxy
                // configuration.
                web.Proxy = null;
                web.Method = "POST";

                // The fields are joined with the literal {:} separator and the whole string is
                // encrypted once. The service receives them in this order: key, password,
                // fingerprint, license version, computer name.
                string activationString = Encrypt(_Key + "{:}" + _Password + "{:}" + FingerPrint.Value() + "{:}" + LicenseVersion + "{:}" + SystemInformation.ComputerName);

                // The Base64 ciphertext can contain +, / and =; EscapeDataString percent-encodes
                // these so the form body decodes back to the same text.
                string postdata = string.Format("activationData=" + Uri.EscapeDataString(activationString));

                byte[] postDataBytes = Encoding.UTF8.GetBytes(postdata);

                web.ContentType = "application/x-www-form-urlencoded";
                // ContentLength is the UTF-8 byte count, which equals the string length here
                // because the escaped body is pure ASCII.
                web.ContentLength = postDataBytes.Length;
                // NoCacheNoStore forces a fresh round trip, so a cached reply cannot replace the
                // service's current answer.
                System.Net.Cache.HttpRequestCachePolicy _noCachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.NoCacheNoStore);
                web.CachePolicy = _noCachePolicy;

                // The body has to be written and the stream closed before GetResponse. Writing a
                // different number of bytes than ContentLength makes the request fail.
                Stream webStream = web.GetRequestStream();

                webStream.Write(postDataBytes, 0, postDataBytes.Length);
                webStream.Close();

                string plainText;

                using (HttpWebResponse httpResponse = (HttpWebResponse)web.GetResponse())
                {
                    using (Stream responseStream = httpResponse.GetResponseStream())
                    {
                        // Detection of the encoding from a byte order mark is on; the body is
                        // expected to be Base64 text for DecryptRJ256.
                        StreamReader responseReader = new StreamReader(responseStream, true);
                        plainText = responseReader.ReadToEnd();
                    }
                }

                // The decrypted reply is split on {:}. Field 1 is the status word and field 2 the
                // registered email; for Activated, field 3 is the beta flag and field 4 the end
                // date. For example, x{:}Banned{:}y gives three fields with status Banned. An
                // empty decryption gives one field, so result[1] throws and the catch turns that
                // into ActivateError.
                string decryption = DecryptRJ256(sKy, sIV, plainText);
                string[] result = decryption.Split(new string[] { "{:}" }, StringSplitOptions.None);
                string exception = result[1];
                string Email = result[2];

                if (exception == "License does not exist")
                {
                    LicenseArgs ex = new LicenseArgs(exception);
                    OnActivateError(this, ex);
                }

                else if (exception == "Activated")
                {
                    // The email comes from the server reply, not from the caller. The password is
                    // kept encrypted, the same form that SaveLicenseXml writes and VerifyLicense
                    // later decrypts.
                    Registered_Email = Email;
                    Registered_Password = Encrypt(_Password);
                    Registered_ProductCode = _Key;

                    // Only the exact string 1 marks a beta key; any other value takes the
                    // full-license path.
                    if (result[3] == "1")
                    {
                        isBeta = true;
                        // DateTime.Parse uses the current culture, so the server's date text must
                        // parse in the user's locale. An unparseable value throws and is reported
                        // through ActivateError.
                        endDate = DateTime.Parse(result[4]);

                        // An expired beta raises an error and saves no license file, but the
                        // registration fields above have already been overwritten.
                        if (DateTime.Now > endDate)
                        {
                            isBeta = true;
                            LicenseArgs e = new LicenseArgs("Beta has expired!");
                            OnActivateError(this, e);
                        }
                        else
                        {
                            LicenseArgs e = new LicenseArgs("MyRouter has been successfully activated.");
                            OnActivateSuccess(this, e);
                            // The success event fires before the file is written. SaveLicenseXml
                            // signs the document and saves it under a relative name, resolved
                            // against the current directory. VerifyLicense then rereads that same
                            // path, which sets Licensed and raises Lock or Unlock from the file's
                            // content.
                            SaveLicenseXml(false);
                            VerifyLicense("MyRouterLicense.xml");
                        }
                    }
                    else
                    {
                        LicenseArgs e = new LicenseArgs("MyRouter has been successfully activated.");
                        OnActivateSuccess(this, e);
                        SaveLicenseXml(false);
                        VerifyLicense("MyRouterLicense.xml");
                    }
                }
                else if (exception == "Banned")
                {
                    LicenseArgs e = new LicenseArgs("License has been banned");
                    OnActivateError(this, e);
                }
                else if (exception == "Error Activating")
                {
                    LicenseArgs ex = new LicenseArgs("Error occured while activating MyRouter.");
                    OnActivateError(this, ex);
                }
                else if (exception == "License does not exsist")
                {
                    LicenseArgs ex = new LicenseArgs("License does not exsist.");
                    OnActivateError(this, ex);
                }
                else if (exception == "MaxDevicesReached")
                {
                    LicenseArgs ex = new LicenseArgs("Maximum number of devices that can be activated" + Environment.NewLine + "with this license has been reached.");
                    OnActivateError(this, ex);
                }
            }
            catch (Exception ex)
            {
                string ticket = Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString();
                Logger_Handdler.LogFile.WriteLog(ticket, "License:::Activate", ex.Message, ex.StackTrace);
                LicenseArgs e = new LicenseArgs("Exception: " + ex.Message);
                OnActivateError(this, e);
            }
        }

        /// <summary>
        /// Builds a License element holding name and version, then adds either the registration
        /// fields (Full) or only LicenseType Free. The document is signed and saved to a fixed
        /// relative file name, replacing any existing file.
        /// </summary>
        public void SaveLicenseXml(bool freeLicense)
        {
            try
            {
                // A named container makes the CSP load the same persisted RSA key pair on every
                // call and create it on first use. VerifyLicense opens the same container, so a
                // file signed with a different key in that container fails verification.
                CspParameters cspParams = new CspParameters();
                cspParams.KeyContainerName = "XML_DSIG_RSA_KEY";
                RSACryptoServiceProvider rsaKey = new RSACryptoServiceProvider(cspParams);
                XmlDocument xmlDoc = new XmlDocument();

                XmlElement License = (XmlElement)xmlDoc.AppendChild(xmlDoc.CreateElement("License"));

                License.AppendChild(xmlDoc.CreateElement("Name")).InnerText = AppName;
                License.AppendChild(xmlDoc.CreateElement("Version")).InnerText = AppVersion;

                // Free files carry no registration fields; VerifyLicense checks LicenseType before
                // it reads them.
                if (!freeLicense)
                {
                    License.AppendChild(xmlDoc.CreateElement("RegisteredTo")).InnerText = Registered_Email;
                    License.AppendChild(xmlDoc.CreateElement("ProductCode")).InnerText = Registered_ProductCode;
                    License.AppendChild(xmlDoc.CreateElement("Password")).InnerText = Registered_Password;
                    License.AppendChild(xmlDoc.CreateElement("LicenseType")).InnerText = "Full";

                    // Beta and EndDate are written only for beta keys. VerifyLicense treats the
                    // mere presence of a Beta element as beta, whatever its text.
                    if (isBeta == true)
                    {
                        License.AppendChild(xmlDoc.CreateElement("Beta")).InnerText = "true";
                        // The time part is written as literal zeros. For example, day D at 18:30
                        // is stored as D at midnight, so after reload the beta expires at the
                        // start of day D.
                        License.AppendChild(xmlDoc.CreateElement("EndDate")).InnerText = endDate.ToString("yyyy-MM-dd 00:00:00");
                    }
                }
                else
                {
                    License.AppendChild(xmlDoc.CreateElement("LicenseType")).InnerText = "Free";
                }


                // Signing must follow every element, because the signature covers the whole
                // document and anything appended later breaks verification.
                SignXml(xmlDoc, rsaKey);
                xmlDoc.Save("MyRouterLicense.xml");
            }
            catch (Exception ex)
            {
                string ticket = Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString();
                Logger_Handdler.LogFile.WriteLog(ticket, "License:::SaveLicenseXml", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Requires exactly one Signature element anywhere in the document. Zero or several
        /// signatures, a null argument or a malformed signature is logged and returns false, the
        /// same result as a signature that does not match.
        /// </summary>
        private static bool ValidateLicenseXml(XmlDocument Doc, RSA Key)
        {
            try
            {
                if (Doc == null) throw new ArgumentException("Doc");
                if (Key == null) throw new ArgumentException("Key");
                SignedXml signedXml = new SignedXml(Doc);
                XmlNodeList nodeList = Doc.GetElementsByTagName("Signature");
                if (nodeList.Count <= 0)
                {
                    throw new CryptographicException("Verification failed: No Signature was found in the document.");
                }
                if (nodeList.Count >= 2)
                {
                    throw new CryptographicException("Verification failed: More than one signature was found for the document.");
                }
                signedXml.LoadXml((XmlElement)nodeList[0]);
                // CheckSignature with an explicit key verifies against that key only, not against
                // any key carried in the signature's KeyInfo.
                return signedXml.CheckSignature(Key);
            }
            catch (Exception ex)
            {
                string ticket = Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString();
                Logger_Handdler.LogFile.WriteLog(ticket, "License:::ValidateLicenseXml", ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Reads the license file, checks its signature, then branches: Free files only set the
        /// free flag, beta files are judged offline by their end date, and full files are checked
        /// online. A missing or unparseable file is only logged and raises neither Lock nor Unlock.
        /// </summary>
        public void VerifyLicense(string xmlFile)
        {
            try
            {
                CspParameters cspParams = new CspParameters();
                cspParams.KeyContainerName = "XML_DSIG_RSA_KEY";
                RSACryptoServiceProvider rsaKey = new RSACryptoServiceProvider(cspParams);
                XmlDocument xmlDoc = new XmlDocument();
                using (StreamReader sr = new StreamReader(xmlFile))
                {
                    // The file is read whole and parsed with LoadXml, so text that is not
                    // well-formed XML throws and is only logged.
                    xmlDoc.LoadXml(sr.ReadToEnd());
                }
                Boolean verify = ValidateLicenseXml(xmlDoc, rsaKey);
                if (verify)
                {
                    // The XPath selects only the root, so the list holds at most one node. A
                    // validly signed document with a different root makes licenseNodes[0] null,
                    // and the next line throws into the catch.
                    XmlNodeList licenseNodes = xmlDoc.SelectNodes("/License");
                    // A missing LicenseType element also throws here and is only logged.
                    if (licenseNodes[0]["LicenseType"].InnerText != "Free")
                    {
                        // This local shadows the isBeta field; the field changes only through Beta
                        // in the unexpired branch below.
                        Boolean isBeta = false;
                        foreach (XmlNode node in licenseNodes)
                        {
                            if (node["Beta"] != null)
                            {
                                isBeta = true;
                                break;
                            }
                        }

                        Registered_Email = licenseNodes[0]["RegisteredTo"].InnerText;
                        Registered_ProductCode = licenseNodes[0]["ProductCode"].InnerText;
                        Registered_Password = licenseNodes[0]["Password"].InnerText;

                        if (isBeta == true)
                        {
                            // The stored text is parsed with the current culture and compared with
                            // local Now, so a stored D 00:00:00 counts as expired from the first
                            // moment of day D.
                            endDate = DateTime.Parse(licenseNodes[0]["EndDate"].InnerText);

                            if (DateTime.Now > endDate)
                            {
                                Licensed = false;
                                LicenseArgs e = new LicenseArgs("Beta Over");
                                OnLockFeatures(this, e);
                            }
                            else
                            {
                                // UnlockFeatures is raised before Licensed and Beta are set, so a
                                // handler reading Licensed at that moment sees the previous value.
                                LicenseArgs e = new LicenseArgs(null);
                                OnUnlockFeatures(this, e);
                                Licensed = true;
                                Beta = true;
                            }
                        }

                        else if (isBeta == false)
                        {
                            // Full licenses are revalidated on every call. The payload order here
                            // is license version, fingerprint, product code, decrypted password,
                            // which differs from the activation payload, and it is posted as
                            // validationData.
                            WebRequest web = WebRequest.Create("http://license.example/webservice/activate.php?");
                            web.Proxy = null;
                            web.Method = "POST";
                            string p = Encrypt(LicenseVersion + "{:}" + FingerPrint.Value() + "{:}" + Registered_ProductCode + "{:}" + Decrypt(Registered_Password));
                            string postdata = string.Format("validationData=" + Uri.EscapeDataString(p));
                            byte[] postDataBytes = Encoding.UTF8.GetBytes(postdata);
                            web.ContentType = "application/x-www-form-urlencoded";
                            web.ContentLength = postDataBytes.Length;
                            System.Net.Cache.HttpRequestCachePolicy _noCachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.NoCacheNoStore);
                            web.CachePolicy = _noCachePolicy;
                            Stream webStream = web.GetRequestStream();
                            webStream.Write(postDataBytes, 0, postDataBytes.Length);
                            webStream.Close();

                            string authenticationResult;

                            using (HttpWebResponse httpResponse = (HttpWebResponse)web.GetResponse())
                            {
                                using (Stream responseStream = httpResponse.GetResponseStream())
                                {
                                    StreamReader responseReader = new StreamReader(responseStream, true);
                                    authenticationResult = responseReader.ReadToEnd();
                                }
                            }

                            // DecryptRJ256 returns an empty string on any failure, including a
                            // reply that is not Base64. The check below treats that as failure to
                            // reach the service.
                            string decryption = DecryptRJ256(sKy, sIV, authenticationResult);

                            if (string.IsNullOrEmpty(decryption))
                            {
                                // The message box is modal and blocks this method until the user
                                // closes it; OnLockFeatures then sets Status to null.
                                MessageBox.Show("Could not verify your license." + Environment.NewLine + "Please make sure you are connected to the internet and are able to connect to http://license.example");
                                Licensed = false;
                                LicenseArgs ef = new LicenseArgs(null);
                                OnLockFeatures(this, ef);
                                return;
                            }
                            string[] result = decryption.Split(new string[] { "{:}" }, StringSplitOptions.None);
                            string exception = result[1];

                            if (exception == "License does not exist")
                            {
                                Licensed = false;
                                LicenseArgs e = new LicenseArgs(null);
                                OnLockFeatures(this, e);
                            }

                            else if (exception == "Valid")
                            {
                                // Both fingerprints are split on hyphens, and the first eight
                                // segments are compared position by position; for example,
                                // a-b-c-d-e-f-g-h against itself gives 8. Fewer than eight
                                // segments on either side throws and is only logged.
                                string myRouterFingerPrint = FingerPrint.Value();
                                string[] splits = myRouterFingerPrint.Split('-');
                                string serverFingerPrint = result[2];
                                string[] databaseSplits = serverFingerPrint.Split('-');
                                int totalMatches = 0;

                                for (int i = 0; i <= 7; i++)
                                {
                                    if (splits[i] == databaseSplits[i])
                                        totalMatches++;
                                }

                                // All eight segments matching unlocks and sets Licensed; no
                                // segment matching locks.
                                if (totalMatches == 8)
                                {
                                    Licensed = true;
                                    LicenseArgs e = new LicenseArgs("Perfect Scrore");
                                    OnUnlockFeatures(this, e);
                                }
                                else if (totalMatches == 0)
                                {
                                    Licensed = false;
                                    LicenseArgs e = new LicenseArgs("Error");
                                    OnLockFeatures(this, e);
                                }

                            }
                            else if (exception == "Banned")
                            {
                                Licensed = false;
                                LicenseArgs e = new LicenseArgs("Banned");
                                OnLockFeatures(this, e);
                            }

                            else if (exception == "Not Active")
                            {
                                Licensed = false;
                                LicenseArgs e = new LicenseArgs("Not Active");
                                OnLockFeatures(this, e);
                            }
                        }

                        else
                        {
                            Licensed = false;
                            LicenseArgs e = new LicenseArgs("Failed all validations");
                            OnLockFeatures(this, e);
                        }
                    }
                    else
                    {
                        // A Free license raises no event and leaves Licensed unchanged.
                        isFree = true;
                    }
                }
                else
                {
                    // A missing, duplicated or non-matching signature, including one broken by
                    // editing any element, is reported as a corrupt license.
                    Licensed = false;
                    LicenseArgs ex = new LicenseArgs("Corrupt License");
                    OnLockFeatures(this, ex);
                }

            }
            catch (Exception ex)
            {
                string ticket = Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString();
                Logger_Handdler.LogFile.WriteLog(ticket, "License:::VerifyLicense", ex.Message, ex.StackTrace);
            }
        }

        #endregion

        /// <summary>
        /// Wraps EncryptRJ256 with the class key and IV; on failure the caller receives an empty
        /// string.
        /// </summary>
        public static string Encrypt(string Text)
        {
            try
            {
                return EncryptRJ256(sKy, sIV, Text);
            }
            catch (Exception ex)
            {
                string ticket = Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString();
                Logger_Handdler.LogFile.WriteLog(ticket, "License:::Encrypt", ex.Message, ex.StackTrace);
                return string.Empty;
            }
        }

        /// <summary>
        /// Wraps DecryptRJ256 with the class key and IV; an empty string means decryption failed.
        /// </summary>
        public static string Decrypt(string Text)
        {
            try
            {
                return DecryptRJ256(sKy, sIV, Text);
            }
            catch (Exception ex)
            {
                string ticket = Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString();
                Logger_Handdler.LogFile.WriteLog(ticket, "License:::Decrypt", ex.Message, ex.StackTrace);
                return string.Empty;
            }
        }

        /// <summary>
        /// Rijndael with a 256-bit key and a 256-bit block in CBC mode with zero padding, mirroring
        /// EncryptRJ256. A 256-bit block is outside AES, so both ends must use Rijndael with these
        /// exact settings. Zero padding is not removed, so the result can end in up to 31 NUL
        /// characters; for example, a 40-byte plaintext comes back as 40 characters followed by 24
        /// NULs.
        /// </summary>
        private static string DecryptRJ256(string prm_key, string prm_iv, string prm_text_to_decrypt)
        {
            try
            {
                string sEncryptedString = prm_text_to_decrypt;

                RijndaelManaged myRijndael = new RijndaelManaged();
                myRijndael.Padding = PaddingMode.Zeros;
                myRijndael.Mode = CipherMode.CBC;
                myRijndael.KeySize = 256;
                myRijndael.BlockSize = 256;

                // ASCII gives one byte per character; a key or IV of any length other than 32
                // characters makes CreateDecryptor throw.
                byte[] key = Encoding.ASCII.GetBytes(prm_key);
                byte[] IV = Encoding.ASCII.GetBytes(prm_iv);

                ICryptoTransform decryptor = myRijndael.CreateDecryptor(key, IV);

                // Input that is not Base64 throws here and comes back as an empty string.
                byte[] sEncrypted = Convert.FromBase64String(sEncryptedString);
                byte[] fromEncrypt = new byte[sEncrypted.Length];


                MemoryStream msDecrypt = new MemoryStream(sEncrypted);
                CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read);

                csDecrypt.Read(fromEncrypt, 0, fromEncrypt.Length);

                // ASCII decoding turns any byte above 127 into a question mark.
                return (Encoding.ASCII.GetString(fromEncrypt));
            }
            catch (Exception ex)
            {
                string ticket = Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString();
                Logger_Handdler.LogFile.WriteLog(ticket, "License:::DecryptRJ256", ex.Message, ex.StackTrace);
                return string.Empty;
            }
        }

        /// <summary>
        /// Input is encoded as ASCII, so non-ASCII characters in a key, password or computer name
        /// become question marks before encryption. Zero padding rounds the output up to whole
        /// 32-byte blocks; for example, a 40-byte input gives 64 bytes, which is 88 Base64
        /// characters.
        /// </summary>
        private static string EncryptRJ256(string prm_key, string prm_iv, string prm_text_to_encrypt)
        {
            try
            {
                string sToEncrypt = prm_text_to_encrypt;

                RijndaelManaged myRijndael = new RijndaelManaged();
                myRijndael.Padding = PaddingMode.Zeros;
                myRijndael.Mode = CipherMode.CBC;
                myRijndael.KeySize = 256;
                myRijndael.BlockSize = 256;

                byte[] key = Encoding.ASCII.GetBytes(prm_key);
                byte[] IV = Encoding.ASCII.GetBytes(prm_iv);

                ICryptoTransform encryptor = myRijndael.CreateEncryptor(key, IV);

                MemoryStream msEncrypt = new MemoryStream();
                CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write);


                byte[] toEncrypt = Encoding.ASCII.GetBytes(sToEncrypt);

                csEncrypt.Write(toEncrypt, 0, toEncrypt.Length);
                csEncrypt.FlushFinalBlock();

                byte[] encrypted = msEncrypt.ToArray();

                return (Convert.ToBase64String(encrypted));
            }
            catch (Exception ex)
            {
                string ticket = Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString();
                Logger_Handdler.LogFile.WriteLog(ticket, "License:::EncryptRJ256", ex.Message, ex.StackTrace);
                return string.Empty;
            }
        }

        /// <summary>
        /// Adds an enveloped signature whose reference URI is empty, meaning the whole document.
        /// Its transform drops the Signature element itself before digesting, which lets the
        /// signature sit inside the root it signs. On failure the error is logged and the document
        /// stays unsigned; VerifyLicense later reports such a file as corrupt.
        /// </summary>
        private static void SignXml(XmlDocument xmlDoc, RSA Key)
        {
            try
            {
                if (xmlDoc == null) throw new ArgumentException("xmlDoc");
                if (Key == null) throw new ArgumentException("Key");
                SignedXml signedXml = new SignedXml(xmlDoc);
                signedXml.SigningKey = Key;
                Reference reference = new Reference();
                reference.Uri = "";
                XmlDsigEnvelopedSignatureTransform env = new XmlDsigEnvelopedSignatureTransform();
                reference.AddTransform(env);
                signedXml.AddReference(reference);
                signedXml.ComputeSignature();
                XmlElement xmlDigitalSignature = signedXml.GetXml();
                // ImportNode copies the signature element into this document before it is appended
                // as the last child of the root, where ValidateLicenseXml finds it by tag name.
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(xmlDigitalSignature, true));
            }
            catch (Exception ex)
            {
                string ticket = Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString();
                Logger_Handdler.LogFile.WriteLog(ticket, "License:::SignXml", ex.Message, ex.StackTrace);
            }
        }
    }
}
