/*
 * Translates material names between an external naming and Tekla names using process-wide static
 * tables filled from a text mapping file. LoadMappingFile must run before any lookup can succeed.
 * It adds each row to two tables, both keyed first by the code in the row's third column: one is
 * indexed by the row's first column, the other by its second. MapToTekla and MapFromTekla choose
 * the table for the current steel code or concrete code by material category, and throw an
 * exception when the table or the name is missing. All state is static, so loading a file or
 * changing a code affects every caller.
 */
using System.Collections.Generic;
using TS_ANALYSIS_LINK_PLUGIN.ApplicationException;
using System.IO;
using System;
using TS_ANALYSIS_LINK_PLUGIN.Util;
using TS_ANALYSIS_LINK_PLUGIN.ValueObject;
using SystemException = TS_ANALYSIS_LINK_PLUGIN.ApplicationException.SystemException;

namespace TS_ANALYSIS_LINK_PLUGIN.Model.MaterialManagement
{
    public class MaterialManager
    {
        private static string environment = "Europe";
        /// <summary>
        /// The material management environment.
        /// </summary>
        public static string Environment
        {
            get { return MaterialManager.environment; }
            set { MaterialManager.environment = value; }
        }

        /// <summary>
        /// Code that selects the table for category 1 lookups; only rows whose third column equals
        /// this value are consulted.
        /// </summary>
        private static string steelCode = "UNI(S)";
        public static string SteelCode
        {
            get { return MaterialManager.steelCode; }
            set { MaterialManager.steelCode = value; }
        }
        /// <summary>
        /// Code that selects the table for lookups of any category other than 1.
        /// </summary>
        private static string concreteCode = "UNI(RC)";
        public static string ConcreteCode
        {
            get { return MaterialManager.concreteCode; }
            set { MaterialManager.concreteCode = value; }
        }

        /// <summary>
        /// Outer key is the row's code; the inner table maps a row's second column to its first
        /// column, e.g. row "S275 S275JR@H UNI(S)" stores ["UNI(S)"]["S275JR H"] = "S275".
        /// </summary>
        private static Dictionary<string, Dictionary<string, string>> mapToTeklaBySteelCode = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Outer key is the row's code; the inner table maps a row's first column to its second
        /// column, e.g. ["UNI(S)"]["S275"] = "S275JR H" for the same row.
        /// </summary>
        private static Dictionary<string, Dictionary<string, string>> mapFromTeklaBySteelCode = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// Looks the name up among second-column values under the current code and returns the
        /// first-column value. Category 1 uses steelCode and every other value uses concreteCode.
        /// With default codes and the row above loaded, MapToTekla("S275JR H", 1) finds table
        /// "UNI(S)" and returns "S275".
        /// </summary>
        public static string MapToTekla(string externalMaterial, int  materialCategory)
        {
            // A code with no loaded rows is reported as ENVIRONMENT_NOT_DEFINED before the
            // dictionary indexer below could fail.
            if ((materialCategory == 1 && !mapToTeklaBySteelCode.ContainsKey(steelCode)) || steelCode == null)
            {
                throw new SystemException("ex.ENVIRONMENT_NOT_DEFINED", null);
            }
            if ((materialCategory == 2 && !mapToTeklaBySteelCode.ContainsKey(concreteCode)) || concreteCode == null)
            {
                throw new SystemException("ex.ENVIRONMENT_NOT_DEFINED", null);
            }

            if (materialCategory == 1)
            {
                // A name absent from the chosen table is reported as MATERIAL_NOT_MAPPED instead
                // of a KeyNotFoundException.
                if (!mapToTeklaBySteelCode[steelCode].ContainsKey(externalMaterial))
                {
                    throw new SystemException("ex.MATERIAL_NOT_MAPPED", null);
                }
                else
                {
                    return mapToTeklaBySteelCode[steelCode][externalMaterial];
                }
            }
            else
            {
                if (!mapToTeklaBySteelCode[concreteCode].ContainsKey(externalMaterial))
                {
                    throw new SystemException("ex.MATERIAL_NOT_MAPPED", null);
                }
                else
                {
                    return mapToTeklaBySteelCode[concreteCode][externalMaterial];
                }
            }
        }

        /// <summary>
        /// Reverse direction: looks the name up among first-column values and returns the
        /// second-column value, with the same code choice and error codes as MapToTekla; e.g.
        /// MapFromTekla("S275", 1) returns "S275JR H".
        /// </summary>
        public static string MapFromTekla(string teklaMaterial, int materialCategory)
        {
            if (materialCategory == 1 && !mapFromTeklaBySteelCode.ContainsKey(steelCode))
            {
                throw new SystemException("ex.ENVIRONMENT_NOT_DEFINED", null);
            }
            if (materialCategory == 2 && !mapFromTeklaBySteelCode.ContainsKey(concreteCode))
            {
                throw new SystemException("ex.ENVIRONMENT_NOT_DEFINED", null);
            }

            if (materialCategory == 1)
            {
                if (!mapFromTeklaBySteelCode[steelCode].ContainsKey(teklaMaterial))
                {
                    throw new SystemException("ex.MATERIAL_NOT_MAPPED", null);
                }
                return mapFromTeklaBySteelCode[steelCode][teklaMaterial];
            }
            else
            {
                if (!mapFromTeklaBySteelCode[concreteCode].ContainsKey(teklaMaterial))
                {
                    throw new SystemException("ex.MATERIAL_NOT_MAPPED", null);
                }
                return mapFromTeklaBySteelCode[concreteCode][teklaMaterial];
            }
        }

        /// <summary>
        /// Returns a new list of the first-column names loaded for the current steel code, or an
        /// empty list when none were loaded; callers may change it without touching the table.
        /// </summary>
        public static List<string> GetAllTeklaMaterialForCurrentSteelCode()
        {
            List<string> materials = new List<string>();
            if (mapFromTeklaBySteelCode.ContainsKey(steelCode))
            {
                materials = new List<string>(mapFromTeklaBySteelCode[steelCode].Keys);
            }

            return materials;
        }

        /// <summary>
        /// Returns a new list of the second-column names loaded for the current steel code, or an
        /// empty list when none were loaded.
        /// </summary>
        public static List<string> GetAllExternalMaterialForCurrentSteelCode()
        {
            List<string> materials = new List<string>();
            if (mapToTeklaBySteelCode.ContainsKey(steelCode))
            {
                materials = new List<string>(mapToTeklaBySteelCode[steelCode].Keys);
            }

            return materials;
        }

        /// <summary>
        /// Tables are never cleared here, so repeated loads accumulate and a later row overwrites
        /// an earlier one with the same key under the same code.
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

                    // After trimming, a line starting with "!" is a comment line.
                    if (line.StartsWith("!"))
                    {
                        continue;
                    }

                    // Tokens are separated by spaces or tabs; blank lines and lines with fewer
                    // than three tokens are skipped, and tokens after the third are ignored.
                    string[] values = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (values.Length >= 3)
                    {
                        // "@" stands for a space inside a token because spaces separate tokens, so
                        // "S275JR@H" becomes "S275JR H".
                        string external = values[0].Trim().Replace("@", " ");
                        string tekla = values[1].Trim().Replace("@", " ");
                        // This local shadows the static steelCode field, so loading never changes
                        // the current code.
                        string steelCode = values[2].Trim().Replace("@", " ");

                        // The inner tables for a code are created the first time that code
                        // appears.
                        if (!mapFromTeklaBySteelCode.ContainsKey(steelCode))
                        {
                            mapFromTeklaBySteelCode.Add(steelCode, new Dictionary<string, string>());
                        }

                        if (!mapToTeklaBySteelCode.ContainsKey(steelCode))
                        {
                            mapToTeklaBySteelCode.Add(steelCode, new Dictionary<string, string>());
                        }

                        // A repeated key replaces the earlier value rather than throwing, as
                        // Dictionary.Add would.
                        if (!mapFromTeklaBySteelCode[steelCode].ContainsKey(external))
                        {
                            mapFromTeklaBySteelCode[steelCode].Add(external, tekla);
                        }
                        else
                        {
                            mapFromTeklaBySteelCode[steelCode][external] = tekla;
                        }

                        if (!mapToTeklaBySteelCode[steelCode].ContainsKey(tekla))
                        {
                            mapToTeklaBySteelCode[steelCode].Add(tekla, external);
                        }
                        else
                        {
                            mapToTeklaBySteelCode[steelCode][tekla] = external;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A missing file or folder becomes MATERIAL_FILE_NOT_FOUND; any other failure,
                // including read errors, becomes GENERIC. The original exception is kept as the
                // inner exception in both cases.
                if (e is FileNotFoundException || e is DirectoryNotFoundException)
                {
                    throw new SystemException("ex.MATERIAL_FILE_NOT_FOUND", e);
                }
                throw new SystemException("ex.GENERIC", e);
            }
            finally
            {
                // The null check covers a failing StreamReader constructor; otherwise the reader
                // is closed on success and on failure.
                if (sr != null)
                {
                    sr.Close();
                }
            }
        }

        /// <summary>
        /// Builds a new Material with fixed category, ID and name on every call, so one caller's
        /// changes do not reach another.
        /// </summary>
        public static Material GetMaterialForFakeMemberForPlateContour()
        {
            Material material = new Material();
            material.Category = 1;
            material.ID = 999999;
            material.Name = "CONTORNO";
            return material;
        }

    }
}
