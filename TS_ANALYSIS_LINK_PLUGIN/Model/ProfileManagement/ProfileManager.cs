/*
 * Translates section profile names between an external naming and Tekla names using static tables
 * shared by all callers and filled by LoadMappingFile. MapToTekla looks the profile's name up in
 * the table for the current section code. When the name is absent, it composes a name from the
 * profile's type and dimensions. MapFromTekla does a plain reverse lookup and throws when the
 * table or name is missing.
 */
using System.Collections.Generic;
using TS_ANALYSIS_LINK_PLUGIN.ApplicationException;
using System.IO;
using System;
using TS_ANALYSIS_LINK_PLUGIN.Util;
using TS_ANALYSIS_LINK_PLUGIN.ValueObject;
using Tekla.Structures.Model;
using SystemException = TS_ANALYSIS_LINK_PLUGIN.ApplicationException.SystemException;

namespace TS_ANALYSIS_LINK_PLUGIN.Model.ProfileManagement
{
    public static class ProfileManager
    {
        private static string environment = "Europe";
        /// <summary>
        /// The profile management environment.
        /// </summary>
        public static string Environment
        {
            get { return ProfileManager.environment; }
            set { ProfileManager.environment = value; }
        }

        /// <summary>
        /// Selects which rows are used; only rows whose third column equals this value are
        /// consulted.
        /// </summary>
        private static string sectionCode = "UNI";
        public static string SectionCode
        {
            get { return ProfileManager.sectionCode; }
            set { ProfileManager.sectionCode = value; }
        }

        /// <summary>
        /// Outer key is the row's code; the inner table maps a row's second column to its first
        /// column.
        /// </summary>
        private static Dictionary<string, Dictionary<string, string>> mapToTeklaBySectionCode = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Outer key is the row's code; the inner table maps a row's first column to its second
        /// column.
        /// </summary>
        private static Dictionary<string, Dictionary<string, string>> mapFromTeklaBySectionCode = new Dictionary<string, Dictionary<string, string>>();


        /// <summary>
        /// A missing table or name does not throw; the result falls back to a composed name, or
        /// "undefined" when the type has no rule. materialCategory changes only the T and L names.
        /// </summary>
        public static string MapToTekla(Section externalProfile, int materialCategory)
        {
            // The log is fetched once and used only by the twin-profile warnings below.
            OperationLog log = OperationLog.GetInstance();

            string tekla = "undefined";
            string profileName = externalProfile.Name;

            bool tableFound = false;
            if (mapToTeklaBySectionCode.ContainsKey(sectionCode))
            {
                if (mapToTeklaBySectionCode[sectionCode].ContainsKey(profileName))
                {
                    tekla = mapToTeklaBySectionCode[sectionCode][profileName];
                    tableFound = true;
                }
            }

            // Fallback path: the name is composed from dimensions formatted in the current culture
            // and normalised to "." at the end.
            if (!tableFound)
            {
                switch (externalProfile.Type)
                { // VALORE DI DEFAULT NEL CASO IN CUI LA TABELLA SAP NON SIA PRESENTE
                    case ProfileType.SB:  // Describes a square solid bar.
                        // Example: H=40, B=20 gives "40*20".
                        tekla = externalProfile.H.ToString() + "*" + externalProfile.B.ToString();
                        break;
                    case ProfileType.T:  // Describes a Tee.
                        // Category 2 gives TC with H-B-Tf-Tw followed by -0-0; any other category
                        // gives T with H-Tw-Tf-B, a different order.
                        if (materialCategory == 2)
                        {
                            tekla = "TC" + externalProfile.H.ToString() + "-" + externalProfile.B.ToString() + "-" + externalProfile.Tf.ToString() + "-" + externalProfile.Tw.ToString() + "-0-0";
                        }
                        else
                        {
                            tekla = "T" + externalProfile.H.ToString() + "-" + externalProfile.Tw.ToString() + "-" + externalProfile.Tf.ToString() + "-" + externalProfile.B.ToString();
                        }
                        break;
                    case ProfileType.T_INVERTED:
                        tekla = "RCDL" + externalProfile.Tw.ToString() + "*" + externalProfile.H.ToString() + "-" + externalProfile.B.ToString() + "*" + externalProfile.Tf.ToString();
                        break;
                    case ProfileType.H:  // Describes the 'H'-shaped beams.
                        tekla = "HI" + externalProfile.H.ToString() + "-" + externalProfile.Tw.ToString() + "-" + externalProfile.Tf.ToString() + "*" + externalProfile.B.ToString();
                        break;
                    case ProfileType.I:  // Describes an 'I'-beam.
                        tekla = "HI" + externalProfile.H.ToString() + "-" + externalProfile.Tw.ToString() + "-" + externalProfile.Tf.ToString() + "*" + externalProfile.B.ToString();
                        break;
                    case ProfileType.L:  // Describes an 'L'-shaped beam.
                        // Category 2 gives LC with B*H*Tf*Tw; any other category gives L with
                        // H*B*Tf, without Tw.
                        if (materialCategory == 2)
                        {
                            tekla = "LC" + externalProfile.B.ToString() + "*" + externalProfile.H.ToString() + "*" + externalProfile.Tf.ToString() + "*" + externalProfile.Tw.ToString();
                        }
                        else
                        {
                            tekla = "L" + externalProfile.H.ToString() + "*" + externalProfile.B.ToString() + "*" + externalProfile.Tf.ToString();
                        }
                        break;
                    // Z, USER_DEFINED, TWIN_L2, TWIN_C2 and any type not listed keep "undefined".
                    case ProfileType.Z:  // Describes a 'Z'-shaped beam.
                        break;
                    case ProfileType.C:  // Describes a channel, an open 'C'-shape.
                        // Math.Round rounds halves to even: H=199.6 gives "UNP200", 200.5 gives
                        // "UNP200" and 201.5 gives "UNP202".
                        tekla = "UNP";
                        tekla += System.Math.Round(externalProfile.H).ToString();
                        break;
                    case ProfileType.RECT_PIPE: // Describes a rectangular structural tube.
                        tekla = "RHS";
                        tekla += externalProfile.H.ToString().Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
                        tekla += "*";
                        tekla += externalProfile.B.ToString().Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
                        tekla += "*";
                        tekla += externalProfile.Tw.ToString().Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
                        break;
                    case ProfileType.SR:  // Describes a solid, round bar.
                        tekla = "D" + externalProfile.H.ToString().Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
                        break;
                    case ProfileType.PIPE:  // Describes a structural tube.
                        tekla = "CHS";
                        // "F1" fixes one decimal, so H=168.3, B=7.1 gives "CHS168.3X7.1" and H=168
                        // gives "CHS168.0X7.1".
                        tekla += externalProfile.H.ToString("F1").Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
                        tekla += "X";
                        tekla += externalProfile.B.ToString("F1").Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
                        break;
                    case ProfileType.USER_DEFINED:  // Describes a user-defined section.
                        break;
                    case ProfileType.TWIN_L1:  // Describes a twin of L-shaped beams (one-piece area, type1).
                        // A twin L is mapped as a single L of H*B*Tw, and a warning is logged with
                        // the localized text's {0} replaced by that name.
                        tekla = "L";
                        tekla += externalProfile.H.ToString().Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
                        tekla += "*";
                        tekla += externalProfile.B.ToString().Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
                        tekla += "*";
                        tekla += externalProfile.Tw.ToString().Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
                        string message = Localization.GetText("albl_TwinProfileNotManaged");
                        message = message.Replace("{0}", tekla);
                        log.Warning(message, LogCategoryEnum.GENERIC);
                        break;
                    case ProfileType.TWIN_L2:  // Describes a twin of L-shaped beams (one-piece area, type2).
                        break;
                    case ProfileType.TWIN_C1:  // Describes a twin of C-shaped beams (one-piece area, type1).
                        // A twin C is mapped as a single UNP of the rounded height, with the same
                        // kind of warning.
                        tekla = "UNP";
                        tekla += System.Math.Round(externalProfile.H).ToString();
                        string message1 = Localization.GetText("albl_TwinProfileNotManaged");
                        message1 = message1.Replace("{0}", tekla);
                        log.Warning(message1, LogCategoryEnum.GENERIC);
                        break;
                    case ProfileType.TWIN_C2:  // Describes a twin of C-shaped beams (one-piece area, type2).
                        break;
                }
                // Under a comma culture, "HI300-7,1-10,7*150" becomes "HI300-7.1-10.7*150". Only
                // composed names pass through here; names from the table are returned as loaded.
                tekla = tekla.Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
            }
            return tekla;
        }

        /// <summary>
        /// Looks the name up among first-column values under the current code and returns the
        /// second-column value. It throws ENVIRONMENT_NOT_DEFINED when no rows exist for the code
        /// and PROFILE_NOT_MAPPED when the name is absent.
        /// </summary>
        public static string MapFromTekla(string teklaProfile)
        {
            if (!mapFromTeklaBySectionCode.ContainsKey(sectionCode))
            {
                throw new SystemException("ex.ENVIRONMENT_NOT_DEFINED", null);
            }
            else
            {
                if (!mapFromTeklaBySectionCode[sectionCode].ContainsKey(teklaProfile))
                {
                    throw new SystemException("ex.PROFILE_NOT_MAPPED", null);
                }
                else
                {
                    return mapFromTeklaBySectionCode[sectionCode][teklaProfile];
                }
            }
        }

        /// <summary>
        /// Returns a new list of the first-column names for the current code, or an empty list when
        /// none were loaded.
        /// </summary>
        public static List<string> GetAllTeklaProfileForCurrentEnvironment()
        {
            List<string> teklaProfiles = new List<string>();
            if (mapFromTeklaBySectionCode.ContainsKey(sectionCode))
            {
                teklaProfiles = new List<string>(mapFromTeklaBySectionCode[sectionCode].Keys);
            }
            return teklaProfiles;
        }

        /// <summary>
        /// Returns a new list of the second-column names for the current code, or an empty list
        /// when none were loaded.
        /// </summary>
        public static List<string> GetAllExternalProfileForCurrentEnvironment()
        {
            List<string> externalProfiles = new List<string>();
            if (mapToTeklaBySectionCode.ContainsKey(sectionCode))
            {
                externalProfiles = new List<string>(mapToTeklaBySectionCode[sectionCode].Keys);
            }
            return externalProfiles;
        }

        /// <summary>
        /// The file format matches the material mapping: "!" starts a comment line and tokens are
        /// split on spaces and tabs. Lines with fewer than three tokens are skipped, and "@"
        /// becomes a space. Tables are merged, not cleared, so later rows overwrite earlier ones.
        /// </summary>
        public static void LoadMappingFile(string path)
        {
            StreamReader sr = null;

            try
            {
                sr = new StreamReader(path);

                string line = string.Empty;

                while ((line = sr.ReadLine()) != null)
                {
                    line = line.Trim();

                    if (line.StartsWith("!"))
                    {
                        continue;
                    }

                    string[] values = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (values.Length >= 3)
                    {
                        string external = values[0].Trim().Replace("@", " ");
                        string tekla = values[1].Trim().Replace("@", " ");
                        // This local shadows the static sectionCode field, so loading never
                        // changes the current code.
                        string sectionCode = values[2].Trim().Replace("@", " ");

                        if (!mapFromTeklaBySectionCode.ContainsKey(sectionCode))
                        {
                            mapFromTeklaBySectionCode.Add(sectionCode, new Dictionary<string, string>());
                        }

                        if (!mapToTeklaBySectionCode.ContainsKey(sectionCode))
                        {
                            mapToTeklaBySectionCode.Add(sectionCode, new Dictionary<string, string>());
                        }

                        // A repeated key replaces the earlier value rather than throwing.
                        if (!mapFromTeklaBySectionCode[sectionCode].ContainsKey(external))
                        {
                            mapFromTeklaBySectionCode[sectionCode].Add(external, tekla);
                        }
                        else
                        {
                            mapFromTeklaBySectionCode[sectionCode][external] = tekla;
                        }

                        if (!mapToTeklaBySectionCode[sectionCode].ContainsKey(tekla))
                        {
                            mapToTeklaBySectionCode[sectionCode].Add(tekla, external);
                        }
                        else
                        {
                            mapToTeklaBySectionCode[sectionCode][tekla] = external;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A missing file or folder becomes PROFILE_FILE_NOT_FOUND and any other failure
                // GENERIC, each wrapping the original exception.
                if (e is FileNotFoundException || e is DirectoryNotFoundException)
                {
                    throw new SystemException("ex.PROFILE_FILE_NOT_FOUND", e);
                }
                throw new SystemException("ex.GENERIC", e);
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }
        }


        /// <summary>
        /// Builds a new Section on every call with a fixed ID and names and middle plane and depth
        /// positions, so one caller's changes do not reach another.
        /// </summary>
        public static Section GetSectionForFakeMemberForPlateContour()
        {
            Section section = new Section();
            section.ID = 999999;
            section.ExternalName = "CONTORNO";
            section.Name = "CONTORNO";
            section.PlanePosition = Position.PlaneEnum.MIDDLE;
            section.DepthPosition = Position.DepthEnum.MIDDLE;

            return section;
        }
    }
}
