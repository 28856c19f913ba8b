// Stand-in for StoreLib's text checks: HTML tag stripping and URL test.
using System;
using System.Text.RegularExpressions;

namespace Evvinor.Plugin.StoreLib.Utils
{
    public static class Verifier
    {
        private static readonly Regex s_htmlTag = new Regex("<[^>]*>");

        public static string OnHtmlClear(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            return s_htmlTag.Replace(text, string.Empty);
        }

        /// <summary>
        /// True for an absolute http or https address.
        /// </summary>
        public static bool IsUrl(string text)
        {
            Uri uri;
            return Uri.TryCreate(text, UriKind.Absolute, out uri)
                   && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }
    }
}
