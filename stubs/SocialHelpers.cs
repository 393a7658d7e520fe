// Stand-in for Microsoft.Web.Helpers' share buttons (not served by any registry here):
// only the members that CategoriesHelpers calls; each renders the button's markup from its arguments.
namespace Microsoft.Web.Helpers
{
    using System.Web;

    public static class GooglePlusOne
    {
        /// <summary>
        /// Each enum here has a single member, so only these values can be passed; the library's
        /// enums offer more choices, such as other sizes and annotation types.
        /// </summary>
        public enum Languages { EnglishUS }
        public enum Sizes { Standard }
        public enum DisplayTypes { All }
        public enum AnnotationTypes { Bubble }

        public static IHtmlString PlusOneButton(Languages language, Sizes size, DisplayTypes displayType, AnnotationTypes annotation, int width)
        {
            return new HtmlString(string.Format(
                "<g:plusone lang=\"{0}\" size=\"{1}\" display=\"{2}\" annotation=\"{3}\" width=\"{4}\"></g:plusone>",
                language, size, displayType, annotation, width).ToLowerInvariant());
        }
    }

    public static class Twitter
    {
        public static IHtmlString TweetButton(string dataCount, string shareText, string tweetText, string url, string language, string userName, string relatedUserName, string relatedUserDescription)
        {
            return new HtmlString(string.Format(
                "<a href=\"https://twitter.com/share\" class=\"twitter-share-button\" data-count=\"{0}\" data-text=\"{2}\" data-url=\"{3}\" data-lang=\"{4}\" data-via=\"{5}\" data-related=\"{6}:{7}\">{1}</a>",
                Markup.Encode(dataCount, shareText, tweetText, url, language, userName, relatedUserName, relatedUserDescription)));
        }
    }

    public static class Facebook
    {
        public static IHtmlString LikeButton(string href, string buttonLayout, bool showFaces, int width, int height, string action, string font, string colorScheme, string refLabel)
        {
            return new HtmlString(string.Format(
                "<div class=\"fb-like\" data-href=\"{0}\" data-layout=\"{1}\" data-show-faces=\"{2}\" data-width=\"{3}\" data-height=\"{4}\" data-action=\"{5}\" data-font=\"{6}\" data-colorscheme=\"{7}\" data-ref=\"{8}\"></div>",
                Markup.Encode(href, buttonLayout, showFaces.ToString().ToLowerInvariant(), width.ToString(), height.ToString(), action, font, colorScheme, refLabel)));
        }
    }

    static class Markup
    {
        public static object[] Encode(params string[] values)
        {
            return System.Array.ConvertAll(values, value => (object)HttpUtility.HtmlAttributeEncode(value));
        }
    }
}
