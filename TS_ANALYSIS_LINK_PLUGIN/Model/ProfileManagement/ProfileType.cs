/*
 * Profile kinds with implicit integer values that count up from zero in declaration order.
 */
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using TS_ANALYSIS_LINK_PLUGIN.Util;

namespace TS_ANALYSIS_LINK_PLUGIN.Model.ProfileManagement
{
    public enum ProfileType
    {
        /// <summary>
        /// UNDEFINED has value 0, so a default-initialized ProfileType is UNDEFINED.
        /// </summary>
        UNDEFINED,
        SB,
        T,
        T_INVERTED,
        H,
        I,
        L,
        Z,
        C,
        RECT_PIPE,
        SR,
        PIPE,
        USER_DEFINED,
        /// <summary>
        /// The four twin members come last, so inserting a member anywhere above them shifts their
        /// numeric values.
        /// </summary>
        TWIN_L1,
        TWIN_L2,
        TWIN_C1,
        TWIN_C2,
    }
}
