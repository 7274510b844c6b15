/*
 * Central set of CultureInfo values: the invariant, current and current UI cultures, neutral
 * language-only cultures, and specific language-region cultures.
 */
using System.Globalization;

namespace LANREVEX.Common.WPF.Globalization
{
    public static class KnownCultures
    {
        /// <summary>
        /// These three are properties read on every access, so they follow the current thread's
        /// culture at the moment of the call, unlike the fields below.
        /// </summary>
        public static CultureInfo Invariant => CultureInfo.InvariantCulture;
        public static CultureInfo Current => CultureInfo.CurrentCulture;
        public static CultureInfo CurrentUI => CultureInfo.CurrentUICulture;
        /// <summary>
        /// Created once when the class is first initialized; a culture name the system does not
        /// support would throw at that point.
        /// </summary>
        public static readonly CultureInfo EnglishNeutral = new("en");
        public static readonly CultureInfo ChineseNeutral = new("zh");
        public static readonly CultureInfo SpanishNeutral = new("es");
        public static readonly CultureInfo FrenchNeutral = new("fr");
        public static readonly CultureInfo GermanNeutral = new("de");
        /// <summary>
        /// Language plus region, where the neutral entries above name only a language.
        /// </summary>
        public static readonly CultureInfo EnglishUnitedStates = new("en-US");
        public static readonly CultureInfo EnglishUnitedKingdom = new("en-GB");
        public static readonly CultureInfo EnglishAustralia = new("en-AU");
        public static readonly CultureInfo ChineseChina = new("zh-CN");
        public static readonly CultureInfo ChineseHongKong = new("zh-HK");
        public static readonly CultureInfo ChineseTaiwan = new("zh-TW");
        public static readonly CultureInfo JapaneseJapan = new("ja-JP");
        public static readonly CultureInfo KoreanKorea = new("ko-KR");
        public static readonly CultureInfo GermanGermany = new("de-DE");
        public static readonly CultureInfo FrenchFrance = new("fr-FR");
        public static readonly CultureInfo SpanishSpain = new("es-ES");
        public static readonly CultureInfo RussianRussia = new("ru-RU");
        public static readonly CultureInfo PortugueseBrazil = new("pt-BR");

    }
}
