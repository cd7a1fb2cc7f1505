/*
 * Defines integer codes for seven length units, from inch to kilometre, and an enum whose members
 * reuse those codes, so either form names the same unit.
 */
namespace TS_ANALYSIS_LINK_PLUGIN.Model
{
    public class LengthUM
    {
        public const int LENGTH_UNIT_INCH = 1;   // インチ
        public const int LENGTH_UNIT_FT = 2;     // フィート
        public const int LENGTH_UNIT_MM = 3;     // ミリメートル
        public const int LENGTH_UNIT_CM = 4;     // センチメートル
        public const int LENGTH_UNIT_DM = 5;     // デシメートル
        public const int LENGTH_UNIT_M = 6;      // メートル
        public const int LENGTH_UNIT_KM = 7;     // キロメートル
    }

    /// <summary>
    /// Values mirror LengthUM, so (int)LengthUnitEnum.MM is 3.
    /// </summary>
    public enum LengthUnitEnum
    {
        IN = LengthUM.LENGTH_UNIT_INCH,
        FT = LengthUM.LENGTH_UNIT_FT,
        MM = LengthUM.LENGTH_UNIT_MM,
        CM = LengthUM.LENGTH_UNIT_CM,
        DM = LengthUM.LENGTH_UNIT_DM,
        M = LengthUM.LENGTH_UNIT_M,
        KM = LengthUM.LENGTH_UNIT_KM
    }
}
