/*
 * Builds a link target that carries a callbackUri query parameter. Any existing callbackUri
 * entries are removed first, then a "?" or "&" separator is added. Last comes the URL-encoded
 * callback, which is CallBackUri if set or else the current page URI from NavigationManager.
 */
using Microsoft.AspNetCore.Components;
using System.Text.RegularExpressions;
using System.Text.Encodings.Web;

namespace com.evrivo.lib.BlazorComponents.Components.Buttons
{
    public partial class NavLinkWithCallback : ComponentBase
    {
        #region METHODS

        /// <summary>
        /// Returns null for a null or blank Href, so no callback parameter is built without a
        /// target.
        /// </summary>
        private string? UpdatedHref()
        {
            if (string.IsNullOrWhiteSpace(Href))
            {
                return null;
            }

            string href = Href;

            // Cleaning url before adding the callback uri. (to prevent url exceeding 2048 chars)
            href = Regex.Replace(href, @"(?<=[?&])[cC][Aa][Ll][Ll][Bb][Aa][Cc][Kk][Uu][Rr][Ii]=[^&]*&?", "");

            // Adding ? if needed.
            if (!href.EndsWith("?") && !href.EndsWith("&"))
            {
                // Example: "/a?callbackUri=x&b=1" becomes "/a?b=1" after the regex, so "&" is
                // added. "/a?b=1&callbackUri=x" becomes "/a?b=1&", which already ends with a
                // separator.
                if (href.Contains("?"))
                {
                    href += "&";
                }
                else
                {
                    href += "?";
                }
            }

            // Adding callback uri.
            href += "callbackUri=" + UrlEncoder.Default.Encode(CallBackUri ?? NavigationManager.Uri);

            return href;
        }

        #endregion METHODS

        #region PROPERTIES

        /// <summary>
        /// Supplies the current URI used as the callback when CallBackUri is null.
        /// </summary>
        [Inject]
        private NavigationManager NavigationManager { get; set; }

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        [Parameter]
        public string? Href { get; set; }

        [Parameter]
        public string? CallBackUri { get; set; }

        [Parameter]
        public string? Title { get; set; }

        #endregion PROPERTIES
    }
}
