/*
 * Loads the steel, concrete and section codes for a named environment from a whitespace-separated
 * standards file. The file's path is the value Tools.UtilRegGetStringValue returns, and static
 * properties expose the codes.
 */
using System;
using Tekla.Structures.Analysis;
using Tekla.Structures.Geometry3d;
using Vector = Tekla.Structures.Geometry3d.Vector;
using Tekla.Structures.Model;
using TS_ANALYSIS_LINK_PLUGIN.Handler;
using TS_ANALYSIS_LINK_PLUGIN.ValueObject;
using Tekla.Structures.Model.UI;
using TS_ANALYSIS_LINK_PLUGIN.Model;
using TS_ANALYSIS_LINK_PLUGIN.Util;
using System.IO;
using TS_ANALYSIS_LINK_PLUGIN.ApplicationException;
using TS_ANALYSIS_LINK_PLUGIN.Data;
using Tekla.Structures.Model.Operations;

namespace TS_ANALYSIS_LINK_PLUGIN.Model
{
    public static class EnvironmentManager
    {
        static String _environment = "Europe";
        static String _steelCode;
        static String _concreteCode;
        static String _sectionCode;

        public static string SteelCode { get => _steelCode; set => _steelCode = value; }
        public static string ConcreteCode { get => _concreteCode; set => _concreteCode = value; }
        public static string SectionCode { get => _sectionCode; set => _sectionCode = value; }

        /// <summary>
        /// Lines starting with "!" and lines with fewer than four words are skipped, and words
        /// beyond the fourth are ignored. Each line whose first word equals environment exactly,
        /// case included, sets all three codes, so the last matching line wins.
        /// </summary>
        public static void SetEnvironment(String applicationName, String environment)
        {
            _environment = environment;
            string environmentFile = Tools.UtilRegGetStringValue(applicationName, "EnvironmentStandardsFile");
            StreamReader sr = null;
            _sectionCode = string.Empty;
            _concreteCode = string.Empty;
            try
            {
                sr = new StreamReader(environmentFile);
                string readLine;
                while ((readLine = sr.ReadLine()) != null)
                {
                    if (readLine.StartsWith("!"))
                    {
                        continue;
                    }
                    string[] words;
                    // Splitting on spaces and tabs with empty entries removed treats any run of
                    // either as one separator.
                    words = readLine.Split(" \t".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (words.Length < 4)
                    {
                        continue;
                    }
                    string environmentString = words[0].Trim();
                    string steelString = words[1].Trim();
                    string concreteString = words[2].Trim();
                    string sectionString = words[3].Trim();
                    if (environmentString.Equals(environment))
                    {
                        _steelCode = steelString;
                        _concreteCode = concreteString;
                        _sectionCode = sectionString;
                    }

                 }
            }
            catch (FileNotFoundException ex)
            {
                // Both catch blocks wrap the error in the same
                // ApplicationException.SystemException, so a missing file and any other read error
                // surface with one message key.
                throw new ApplicationException.SystemException("ex.ENVIRONMENT_NOT_DEFINED", ex);
            }
            catch (Exception ex)
            {
                throw new ApplicationException.SystemException("ex.ENVIRONMENT_NOT_DEFINED", ex);
            }
            finally
            {
                // The reader is closed on every path, including after an exception has been
                // wrapped and rethrown.
                sr?.Close();
            }
            // If no line names the environment, section and concrete stay empty from the reset
            // above, and this throws even though the file was read.
            if (_concreteCode == string.Empty || _steelCode == string.Empty || _sectionCode == string.Empty)
            {
                throw new ApplicationException.SystemException("ex.ENVIRONMENT_NOT_DEFINED", null);
            }
        }
    }
}
