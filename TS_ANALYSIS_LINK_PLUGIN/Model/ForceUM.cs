/*
 * Defines integer codes for eight force units, from pound-force to meganewton, and an enum whose
 * members reuse those codes, so a unit can be held as either form.
 */
namespace TS_ANALYSIS_LINK_PLUGIN.Model
{
    public class ForceUM
    {
        public const int FORCE_UNIT_LBF = 1;     // ポンド重
        public const int FORCE_UNIT_KIP = 2;     // キップ
        public const int FORCE_UNIT_KG = 3;      // キログラム重
        public const int FORCE_UNIT_METRICTON = 4; // メートルトン
        public const int FORCE_UNIT_N = 5;       // ニュートン
        public const int FORCE_UNIT_DN = 6;      // デカニュートン
        public const int FORCE_UNIT_KN = 7;      // キロニュートン
        public const int FORCE_UNIT_MN = 8;      // メガニュートン

    }

    /// <summary>
    /// Each member takes its value from a ForceUM constant, so (int)ForceUnitEnum.KN is 7 and
    /// casting 7 back gives KN.
    /// </summary>
    public enum ForceUnitEnum
    {
        LBF = ForceUM.FORCE_UNIT_LBF,
        KIPS = ForceUM.FORCE_UNIT_KIP,
        KGF = ForceUM.FORCE_UNIT_KG,
        TONF = ForceUM.FORCE_UNIT_METRICTON,
        N = ForceUM.FORCE_UNIT_N,
        DN = ForceUM.FORCE_UNIT_DN,
        KN = ForceUM.FORCE_UNIT_KN,
        MN = ForceUM.FORCE_UNIT_MN
    }
}
