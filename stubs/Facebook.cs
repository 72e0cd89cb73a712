// Stand-in for the Facebook C# SDK (a sign-in and social service this machine cannot reach): it
// builds the login URL from its parameters and reads the token or error from a redirect URL;
// Graph calls fail, as without a network.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace Facebook
{
    public class FacebookOAuthClient
    {
        public string AppId { get; set; }

        public Uri GetLoginUrl(IDictionary<string, object> parameters)
        {
            var query = new Dictionary<string, object>(parameters);
            query["client_id"] = AppId;
            if (!query.ContainsKey("redirect_uri"))
                query["redirect_uri"] = "https://www.facebook.com/connect/login_success.html";
            return new Uri("https://www.facebook.com/dialog/oauth?" +
                string.Join("&", query.Select(p => p.Key + "=" + Uri.EscapeDataString(Convert.ToString(p.Value)))));
        }
    }

    public class FacebookOAuthResult
    {
        public bool IsSuccess { get { return AccessToken != null; } }
        public string AccessToken { get; private set; }
        public string ErrorReason { get; private set; }
        public string ErrorDescription { get; private set; }

        /// <summary>
        /// Reads access_token (fragment) or error_reason/error_description (query) of a redirect URL.
        /// </summary>
        public static bool TryParse(Uri uri, out FacebookOAuthResult result)
        {
            result = null;
            if (uri == null)
                return false;
            var values = (uri.Query.TrimStart('?') + "&" + uri.Fragment.TrimStart('#')).Split('&')
                .Select(part => part.Split(new[] { '=' }, 2)).Where(pair => pair.Length == 2)
                .ToDictionary(pair => pair[0], pair => Uri.UnescapeDataString(pair[1]));
            string token, reason, description;
            values.TryGetValue("access_token", out token);
            values.TryGetValue("error_reason", out reason);
            values.TryGetValue("error_description", out description);
            if (token == null && reason == null && description == null)
                return false;
            result = new FacebookOAuthResult { AccessToken = token, ErrorReason = reason, ErrorDescription = description };
            return true;
        }
    }

    public class FacebookClient
    {
        public FacebookClient(string accessToken)
        {
        }

        public object Get(string path)
        {
            throw new WebException("The Graph API cannot be reached from this machine");
        }

        public object Post(string path, IDictionary<string, object> parameters)
        {
            throw new WebException("The Graph API cannot be reached from this machine");
        }
    }
}
