/*
 * Wraps one shared Tekla Localization instance. The first call to Localize loads the localization
 * file named in the registry and sets its language from the XS_LANGUAGE advanced option; later
 * calls reuse that instance. GetText looks up keys in it, and GetLanguage reports the short
 * language code without loading anything.
 */
using System;
using Tekla.Structures.Dialog;
using Tekla.Structures;
using System.Windows.Forms;


namespace TS_ANALYSIS_LINK_PLUGIN
{
    public class Localization
    {
        /// <summary>
        /// Static and created lazily; it stays null until Localize first runs.
        /// </summary>
        static private Tekla.Structures.Dialog.Localization localization;

        /// <summary>
        /// applicationName only matters on the first call; afterwards the cached instance is reused
        /// even if a different name is passed.
        /// </summary>
        public static void Localize(Control control, String applicationName)
        {
            if (localization == null)
            {
                string language = String.Empty;
                string localizationFilePath = Tools.UtilRegGetStringValue(applicationName, "LocalizationFile");
                TeklaStructuresSettings.GetAdvancedOption("XS_LANGUAGE", ref language);
                localization = new Tekla.Structures.Dialog.Localization();
                localization.LoadFile(localizationFilePath);
                localization.Language = GetShortLanguage(language);
            }
            localization.Localize(control);
        }

        public static String GetLanguage()
        {
            String language = String.Empty;
            TeklaStructuresSettings.GetAdvancedOption("XS_LANGUAGE", ref language);
            return GetShortLanguage(language);
        }

        /// <summary>
        /// Returns an empty string when Localize has not run yet, making the instance null, or when
        /// the lookup throws.
        /// </summary>
        public static String GetText(String key)
        {
            try
            {
                return localization.GetText(key);
            }
            catch (Exception) { }

            return String.Empty;
        }

        /// <summary>
        /// Maps the upper-case option value to a three-letter code, e.g. GERMAN to deu; any
        /// unlisted value, including an empty or lower-case one, falls back to enu.
        /// </summary>
        private static String GetShortLanguage(String language)
        {
            switch (language)
            {
                case "ENGLISH":
                    return "enu";
                case "DUTCH":
                    return "nld";
                case "FRENCH":
                    return "fra";
                case "GERMAN":
                    return "deu";
                case "ITALIAN":
                    return "ita";
                case "SPANISH":
                    return "esp";
                case "JAPANESE":
                    return "jpn";
                case "CHINESE SIMPLIFIED":
                    return "chs";
                case "CHINESE TRADITIONAL":
                    return "cht";
                case "CZECH":
                    return "csy";
                case "PORTUGUESE BRAZILIAN":
                    return "ptb";
                case "HUNGARIAN":
                    return "hun";
                case "POLISH":
                    return "plk";
                case "RUSSIAN":
                    return "rus";
                default:
                    return "enu";
            }
        }
    }
}
