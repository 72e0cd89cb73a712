using System.Text;

namespace MyRouter.Wlan
{
    public static class WlanUtils
    {
        /// <summary>
        /// The hexadecimal form of the text's bytes, as a WLAN profile's SSID hex element takes it.
        /// </summary>
        public static string ConvertToHex(string text)
        {
            StringBuilder hex = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(text))
                hex.Append(b.ToString("x2"));
            return hex.ToString();
        }
    }
}
