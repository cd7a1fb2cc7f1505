/*
 * String codes carried by SystemException. Plugin.Run compares ex.getCode() with the literal
 * values of MATERIAL_FILE_NOT_FOUND and PROFILE_FILE_NOT_FOUND, so changing those strings changes
 * which error message is shown.
 */
namespace TS_ANALYSIS_LINK_PLUGIN.ApplicationException
{
    public class ExceptionConstants
    {
        public const string GENERIC = "ex.GENERIC";
        public const string ENVIRONMENT_NOT_DEFINED = "ex.ENVIRONMENT_NOT_DEFINED";
        public const string PROFILE_NOT_MAPPED = "ex.PROFILE_NOT_MAPPED";
        public const string PROFILE_FILE_NOT_FOUND = "ex.PROFILE_FILE_NOT_FOUND";
        public const string MATERIAL_NOT_MAPPED = "ex.MATERIAL_NOT_MAPPED";
        public const string MATERIAL_FILE_NOT_FOUND = "ex.MATERIAL_FILE_NOT_FOUND";
        public const string RESULT_FILE_NOT_FOUND = "ex.RESULT_FILE_NOT_FOUND";
        public const string TEKLA_NOT_CONNECTED = "ex.TEKLA_NOT_CONNECTED";
        public const string INCOMPATIBLE_RESTRAINTS = "ex.INCOMPATIBLE_RESTRAINTS";

        /// <summary>
        /// GENERIC8 to GENERIC11 all hold the same value as GENERIC, so code comparison cannot tell
        /// any of them apart.
        /// </summary>
        public const string GENERIC8 = "ex.GENERIC";
        public const string GENERIC9 = "ex.GENERIC";
        public const string GENERIC10 = "ex.GENERIC";
        public const string GENERIC11 = "ex.GENERIC";
    }
}
