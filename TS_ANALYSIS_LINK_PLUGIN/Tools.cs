/*
 * Static helpers. One reads a string value from a fixed chain of registry keys under
 * HKEY_LOCAL_MACHINE; two split text and recognise blank or comment lines; one converts radians to
 * degrees.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Microsoft.Win32;
using TS_ANALYSIS_LINK_PLUGIN.Util;
using TS_ANALYSIS_LINK_PLUGIN.Handler;


namespace TS_ANALYSIS_LINK_PLUGIN
{
    public sealed class Tools
    {
        private static Tools instance;
        private static readonly object PadLock = new object();

        /// <summary>
        /// Created on first access inside the PadLock lock, so concurrent first calls receive the
        /// same object.
        /// </summary>
        public static Tools Instance
        {
            get
            {
                lock (Tools.PadLock)
                {
                    return Tools.instance ?? (Tools.instance = new Tools());
                }
            }
        }
        /// <summary>
        /// Cerca nel registro HLM, SOFTWARE l'accesso al parametro
        /// </summary>
        /// <param name="applicationName">Nome dell'applicazione di analisi</param>
        /// <param name="parameter">Parametro</param>
        /// <returns>Restituisce la stringa letta nel registro per il parametro specificato</returns>
        public static String UtilRegGetStringValue(String applicationName, String parameter)
        {
            // Checks the parameter at each level in turn: HKLM, SOFTWARE, Tekla, Structures,
            // Plugins, AnalysisDotNet, then the key named applicationName. It returns the first
            // value found as a string. Example: a SettingsFile value directly under AnalysisDotNet
            // wins over one under AnalysisDotNet\<applicationName>. A missing key, a value absent
            // everywhere or any exception gives an empty string.
            RegistryKey keyName = Registry.LocalMachine;
            try
            {
                if (keyName == null)
                {
                    return string.Empty;
                }

                if (keyName.GetValue(parameter) != null)
                {
                    return keyName.GetValue(parameter).ToString();
                }

                // The using disposes the parent key once the child is opened, so only the current
                // key stays open; the finally block closes that last one.
                using (RegistryKey parentKey = keyName)
                    keyName = parentKey.OpenSubKey("SOFTWARE");
                if (keyName == null)
                {
                    return string.Empty;
                }

                if (keyName.GetValue(parameter) != null)
                {
                    return keyName.GetValue(parameter).ToString();
                }

                using (RegistryKey parentKey = keyName)
                    keyName = parentKey.OpenSubKey("Tekla");
                if (keyName == null)
                {
                    return string.Empty;
                }
                if (keyName.GetValue(parameter) != null)
                {
                    return keyName.GetValue(parameter).ToString();
                }

                using (RegistryKey parentKey = keyName)
                    keyName = parentKey.OpenSubKey("Structures");
                if (keyName == null)
                {
                    return string.Empty;
                }
                if (keyName.GetValue(parameter) != null)
                {
                    return keyName.GetValue(parameter).ToString();
                }

                using (RegistryKey parentKey = keyName)
                    keyName = parentKey.OpenSubKey("Plugins");
                if ((keyName == null))
                {
                    return string.Empty;
                }
                if (keyName.GetValue(parameter) != null)
                {
                    return keyName.GetValue(parameter).ToString();
                }

                using (RegistryKey parentKey = keyName)
                    keyName = parentKey.OpenSubKey("AnalysisDotNet");
                if ((keyName == null))
                {
                    return string.Empty;
                }
                if (keyName.GetValue(parameter) != null)
                {
                    return keyName.GetValue(parameter).ToString();
                }

                using (RegistryKey parentKey = keyName)
                    keyName = parentKey.OpenSubKey(applicationName);
                if ((keyName == null))
                {
                    return string.Empty;
                }
                if (keyName.GetValue(parameter) != null)
                {
                    return keyName.GetValue(parameter).ToString();
                }

                return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
            finally
            {
                if (keyName != null)
                    keyName.Close();
            }
        }

        /// <summary>
        /// True for an empty string or one whose first character is / or !, such as // note; false
        /// for abc, and also for a line starting with spaces before //. A null string throws
        /// NullReferenceException.
        /// </summary>
        public static bool UtilIsEmptyOrCommentLine(String text)
        {
            return !(text.Length > 0 && !text.Equals(string.Empty) && !text[0].Equals('/') && !text[0].Equals('!'));
        }

        /// <summary>
        /// Replaces tabs with spaces, splits on single spaces and appends only the non-empty pieces
        /// to subText, so a\t\tb c adds a, b and c. The result is true whenever subText holds any
        /// item, including items it already had before the call.
        /// </summary>
        public static Boolean UtilGetSubStrings(String text, IList subText)
        {
            text = text.Replace('\t', ' ');            //sostituisco col spazio ogni caraterre di tabulazione
            String[] array;
            array = text.Split(new Char[] { ' ' });
            foreach (String piece in array)
            {
                if (piece.Length > 0)
                    subText.Add(piece);
            }

            return subText.Count > 0;
        }

        /// <summary>
        /// Converto il valore in radianti in gradi.
        /// </summary>
        /// <param name="radianValue"></param>
        /// <returns>double</returns>
        public static double ConvertRadToDeg(double radianValue)
        {
            // Example: Math.PI gives 180.0 and 0.5 gives about 28.65.
            return (180.0 * radianValue) / Math.PI;
        }
    }
}
