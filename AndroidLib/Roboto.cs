/*
 * Maps a style key (Bold or Light) to a bundled Roboto font asset and caches each Typeface after
 * its first load, so later requests for the same key reuse one object. The bold key points to the
 * condensed font.
 */
using Android.Content;
using Android.Graphics;
using Android.Widget;
using Java.Lang;
using Java.Util;
using IEnumerable = System.Collections.IEnumerable;
using IEnumerator = System.Collections.IEnumerator;

namespace AndroidLib
{
    public static class Roboto
    {
        public static string BOLD = "Bold";
        public static string LIGHT = "Light";

        private static readonly string FONT_ROBOTO_REGULAR = "fonts/Roboto-Regular.ttf";
        private static readonly string FONT_ROBOTO_CONDENSED_REGULAR = "fonts/RobotoCondensed-Regular.ttf";

        private static readonly IMap _fontMap = new Hashtable();

        static Roboto()
        {
            _fontMap.Put(BOLD, FONT_ROBOTO_CONDENSED_REGULAR);
            _fontMap.Put(LIGHT, FONT_ROBOTO_REGULAR);
        }

        private static readonly IMap _typefaceCache = new Hashtable();

        /// <summary>
        /// The asset is loaded only on a cache miss; a key with no font map entry gives a null
        /// asset path.
        /// </summary>
        private static Typeface GetTypeface(Context context, string fontType)
        {
            if (!_typefaceCache.ContainsKey(fontType))
            {
                _typefaceCache.Put(fontType,
                    Typeface.CreateFromAsset(context.Assets, (string)_fontMap.Get(fontType)));
            }
            return (Typeface)_typefaceCache.Get(fontType);
        }

        /// <summary>
        /// Only an exact Bold style picks the bold font; null, italic and bold-italic all fall back
        /// to Light.
        /// </summary>
        private static Typeface GetTypeface(Context context, Typeface originalTypeface)
        {
            string type = originalTypeface != null && originalTypeface.Style == TypefaceStyle.Bold
                ? BOLD : LIGHT;
            return GetTypeface(context, type);
        }
    }
}
