/*
 * Keeps process-wide registries of cross sections and plate thicknesses, and converts a section's
 * placement between Tekla depth, rotation and plane positions and nine two-letter offset codes.
 * CloneSection copies a section and, when asked to store it, gives it a fresh ID and files it in
 * the horizontal or vertical map. The GetSimilar methods clone a candidate without storing it and
 * scan the matching map with IsSimilar, which compares properties first and offset codes second.
 * GetMidasSectionOffsetCode picks its mapping by which map holds the section's ID, so a section
 * must be stored first or it gets "CC". The import helpers reverse the codes, flip positions and
 * turn rotation angles, and string helpers parse parametric profile names.
 */
using System;
using System.Collections.Generic;
using TS_ANALYSIS_LINK_PLUGIN.Model.ProfileManagement;
using TS_ANALYSIS_LINK_PLUGIN.Util;
using TS_ANALYSIS_LINK_PLUGIN.ValueObject;

namespace TS_ANALYSIS_LINK_PLUGIN.Model
{
    /// <summary>
    /// All members are static, so the maps below live for the whole process and every caller shares
    /// them; nothing shown here clears them, so entries from an earlier conversion stay visible to
    /// later lookups.
    /// </summary>
    public static class ProfileController
    {

        //Temporal
        public const string ConcreteTParametricProfilePrefix = "TC";
        /// <summary>
        /// Serves two roles: GetLcParameters strips it from profile names, and the offset-code
        /// mappings below use the same value "LC" as the left-centre code, so changing it changes
        /// both the parsed prefix and that code.
        /// </summary>
        public const string ConcreteLParametricProfilePrefix = "LC";
        

        #region :: Private Dictionaries

        //Only used for Analysis data model
        //The map contain all the sections defined in the model
        //It's used to determine if a section already exists or not when we are transforming the tekla analytic model to midas model

        private static Dictionary<int, Section> horizontalSection = new Dictionary<int, Section>();
        /// <summary>
        /// Same rules as horizontalSection; the two maps draw IDs from one counter, so no ID
        /// appears in both, which GetMidasSectionOffsetCode relies on to pick a mapping.
        /// </summary>
        private static Dictionary<int, Section> verticalSection = new Dictionary<int, Section>();

        //To avoid duplicate ids
        private static int cloneSectionId = 9999;

        //Used only by the analysis link
        //This map contain all the thicknesses in the model
        //It's used to createn new macro thicknesses on the midas model and avoid id duplication
        private static Dictionary<int, Thickness> thicknessMap = new Dictionary<int, Thickness>();

     
        #endregion
        #region :: Public Methods

        #region :: Section Management

        /// <summary>
        /// Returns the first stored horizontal section that IsSimilar judges equal to otherSection,
        /// or null when none is; if several match, dictionary enumeration order decides. The
        /// candidate is cloned with its own ID and reference axis and without storing, so the
        /// lookup leaves both maps and the ID counter unchanged.
        /// </summary>
        public static Section GetSimilarSectionForHorizontal(Section otherSection)
        {
            // Stays null unless the loop returns early, so null is the "no match" answer callers
            // receive.
            Section result = null;

            bool isVertical = false;
            bool storeSection = false;

            // The clone is only a comparison key here; it is never stored and is dropped after the
            // loop.
            Section clonedSection = CloneSection(otherSection.ReferenceAxisForMember, otherSection,
                                                      storeSection, isVertical);

            // Each entry is compared with the horizontal offset-code mapping, so a stored section
            // placed with different enums but giving the same code still counts as a match.
            foreach (var section in horizontalSection)
            {
                if (IsSimilar(section.Value, clonedSection, isVertical))
                    return section.Value;

            }

            return result;
        }

        //This method check if there is a similar section stored in the current inner model
        public static Section GetSimilarSectionForVertical(Section otherSection)
        {
            // Same search as the horizontal one but over verticalSection with the vertical code
            // mapping, where a section whose reference axis is CENTER always gives "CC", so all
            // such sections match on offset regardless of their positions.
            Section result = null;

            bool isVertical = true;
            bool storeSection = false;

            // isVertical fills the vertical parameter and storeSection the store parameter, so
            // nothing is added to either map.
            Section clonedSection = CloneSection(otherSection.ReferenceAxisForMember, otherSection,
                                                      isVertical, storeSection);

            foreach (var section in verticalSection)
            {
                // The first match returns at once; later entries are not examined.
                if (IsSimilar(section.Value, clonedSection, isVertical))
                    return section.Value;
            }

            return result;
        }

        /// <summary>
        /// Returns the first stored thickness whose value and offset equal the arguments exactly,
        /// also requiring the material to match unless materialId is -1, in which case material is
        /// ignored; null when nothing matches. Because the test is exact double equality, 200.0 and
        /// 200.0000001 count as different thicknesses.
        /// </summary>
        public static Thickness GetSimilarThickness(double value, double offset, int materialId = -1)
        {
            Thickness result = null;

            // Enumeration follows dictionary order, and the break keeps the first match found.
            foreach (var thickness in thicknessMap)
            {
                Thickness th = thickness.Value;

                // -1 is the same "no material" value CreateThickness uses, so a search without
                // material finds thicknesses with or without one.
                if (materialId != -1)
                {
                    if (th.Value == value && th.OffsetValue == offset && th.MaterialId == materialId)
                    {
                        result = th;
                        break;
                    }
                }
                else
                {
                    if (th.Value == value && th.OffsetValue == offset)
                    {
                        result = th;
                        break;
                    }
                }

            }

            return result;
        }

        /// <summary>
        /// Builds a new section from otherSection's listed geometric, stiffness and placement
        /// properties, with the reference axis taken from the argument. With store false it keeps
        /// otherSection's ID and touches no shared state; with store true it takes the next counter
        /// ID and is added to the vertical or horizontal map, after which GetSimilar and
        /// GetMidasSectionOffsetCode can find it.
        /// </summary>
        public static Section CloneSection(Tekla.Structures.Analysis.AnalysisModel.AxisLocationEnum referenceAxisForMember,
                                           Section otherSection, bool vertical, bool store)
        {
            // A new object is built so that later changes to the clone, such as the ID below,
            // never reach otherSection.
            Section result = new Section();

            //Creates a similar section

            result.A = otherSection.A;
            result.Avy = otherSection.Avy;
            result.Avz = otherSection.Avz;
            result.B = otherSection.B;
            result.B1 = otherSection.B1;
            result.B2 = otherSection.B2;
            result.B3 = otherSection.B3;
            result.B4 = otherSection.B4;
            result.DepthPosition = otherSection.DepthPosition;
            result.G = otherSection.G;
            result.H = otherSection.H;

            // A counter ID keeps stored clones from sharing a key, since Dictionary.Add throws
            // ArgumentException on a key already present; an unstored clone keeps the source ID.
            if(store)
                result.ID = cloneSectionId++;
            else
                result.ID = otherSection.ID;


            result.It = otherSection.It;
            result.Iw = otherSection.Iw;
            result.Iy = otherSection.Iy;
            result.Iyy = otherSection.Iyy;
            result.Iz = otherSection.Iz;
            result.Izz = otherSection.Izz;
            result.Name = otherSection.Name;
            result.OffsetDepth = otherSection.OffsetDepth;
            result.OffsetPlane = otherSection.OffsetPlane;
            result.OffsetRotation = otherSection.OffsetRotation;
            result.PlanePosition = otherSection.PlanePosition;
            result.R1 = otherSection.R1;
            result.R2 = otherSection.R2;
            result.RotationPosition = otherSection.RotationPosition;
            result.T1 = otherSection.T1;
            result.T2 = otherSection.T2;
            result.T3 = otherSection.T3;
            result.T4 = otherSection.T4;
            result.Tf = otherSection.Tf;
            result.Tw = otherSection.Tw;
            result.Type = otherSection.Type;
            result.Wplyy = otherSection.Wplyy;
            result.Wplzz = otherSection.Wplzz;
            result.Wyy = otherSection.Wyy;
            result.Wzz = otherSection.Wzz;
            result.UseWarpingEffect = otherSection.UseWarpingEffect;
            // Comes from the parameter, not from otherSection; the vertical code mapping returns
            // "CC" early when this is CENTER.
            result.ReferenceAxisForMember = referenceAxisForMember;

            // Filing happens after every field is set, so a stored section is complete when
            // another lookup reads it.
            if (store)
            {
                //If "vertical" property is true, the section is store on the vertical map, else it's store on the 
                //horizontal one
                if (vertical)
                    verticalSection.Add(result.ID, result);
                else
                    horizontalSection.Add(result.ID, result);
            }

            // The returned object is the same one held in the map when stored, so later changes to
            // it are seen by lookups.
            return result;

        }

        #endregion

        #region : Thickness Management

        /// <summary>
        /// Builds a thickness with the given ID and value, records a non-zero offset and any
        /// material other than -1, and registers it in thicknessMap, replacing an earlier thickness
        /// with that ID. For example CreateThickness(5, 200, 0) keeps no offset and no material and
        /// becomes the entry for ID 5.
        /// </summary>
        public static Thickness CreateThickness(int id, double value, double offset, int materialId = -1)
        {
            // The constructor receives only the ID and value; offset and material are set
            // afterwards, only when given.
            Thickness th = new Thickness(id, value);

            // A zero offset leaves Offset and OffsetValue as the constructor set them, so
            // GetSimilarThickness compares a zero-offset search against that constructed value.
            if (offset != 0)
            {
                th.Offset = true;
                th.OffsetValue = offset;
            }


            // Material stays as the constructor set it when -1 is passed.
            if (materialId != -1)
            {
                th.MaterialId = materialId;
            }

            // Checking first and then assigning through the indexer means a repeated ID replaces
            // the old entry rather than throwing.
            if (!thicknessMap.ContainsKey(id))
                thicknessMap.Add(id, th);
            else
                thicknessMap[id] = th;

            // The returned object is the one now stored in the map.
            return th;
        }

        #endregion



        #region :: Cloning Section for Import

        /// <summary>
        /// Copies the same properties as CloneSection but keeps otherSection's ID and reference
        /// axis, and never touches the maps or the ID counter, so the copy can be changed freely
        /// without affecting later lookups or offset codes.
        /// </summary>
        public static Section CloneSectionForImport(Section otherSection)
        {
            Section result = new Section();

            //Creates a similar section

            result.A = otherSection.A;
            result.Avy = otherSection.Avy;
            result.Avz = otherSection.Avz;
            result.B = otherSection.B;
            result.B1 = otherSection.B1;
            result.B2 = otherSection.B2;
            result.B3 = otherSection.B3;
            result.B4 = otherSection.B4;
            result.DepthPosition = otherSection.DepthPosition;
            result.G = otherSection.G;
            result.H = otherSection.H;

            // The ID is copied unchanged, so a copy of a stored section still resolves to that
            // section's map in GetMidasSectionOffsetCode.
            result.ID = otherSection.ID;
           
            result.It = otherSection.It;
            result.Iw = otherSection.Iw;
            result.Iy = otherSection.Iy;
            result.Iyy = otherSection.Iyy;
            result.Iz = otherSection.Iz;
            result.Izz = otherSection.Izz;
            result.Name = otherSection.Name;
            result.OffsetDepth = otherSection.OffsetDepth;
            result.OffsetPlane = otherSection.OffsetPlane;
            result.OffsetRotation = otherSection.OffsetRotation;
            result.PlanePosition = otherSection.PlanePosition;
            result.R1 = otherSection.R1;
            result.R2 = otherSection.R2;
            result.RotationPosition = otherSection.RotationPosition;
            result.T1 = otherSection.T1;
            result.T2 = otherSection.T2;
            result.T3 = otherSection.T3;
            result.T4 = otherSection.T4;
            result.Tf = otherSection.Tf;
            result.Tw = otherSection.Tw;
            result.Type = otherSection.Type;
            result.Wplyy = otherSection.Wplyy;
            result.Wplzz = otherSection.Wplzz;
            result.Wyy = otherSection.Wyy;
            result.Wzz = otherSection.Wzz;
            // Unlike CloneSection, the reference axis is the source's own value.
            result.ReferenceAxisForMember = otherSection.ReferenceAxisForMember;
            result.UseWarpingEffect = otherSection.UseWarpingEffect;

            return result;

        }

        #endregion

        #region :: Concrete T-Parametric and L-Parametric

        /// <summary>
        /// Parses a TC profile name into height, width and two thicknesses, writing them through
        /// the ref parameters. Example: "TC600*300*150*200" becomes "600*300*150*200" and splits
        /// into four parts, giving h 600, b 300, tf 150 and tw 200; the third number is tf and the
        /// fourth tw, not the parameter order.
        /// </summary>
        public static void GetTCParameters(string profileString, ref double h, ref double b, ref double tw, ref double tf)
        {

            // Resetting all four first means a name with fewer than four numbers returns zeros
            // instead of the caller's old values.
            h = 0;
            b = 0;
            tw = 0;
            tf = 0;

            // Replace removes every "TC" in the string, not only a leading one.
            string insideData = profileString.Replace(ConcreteTParametricProfilePrefix, string.Empty);

            // Separators are '-', 'X', 'x' and '*'; RemoveEmptyEntries drops the empty parts left
            // by doubled separators so the positions below do not shift. A '-' is always a
            // separator, so a minus sign never reaches the number.
            string[] profileValues = insideData.Split(new char[] { '-', 'X', 'x', '*' }, StringSplitOptions.RemoveEmptyEntries);

            // Any numbers past the fourth are ignored.
            if (profileValues.Length >= 4)
            {
                // Each part is converted by Utils.AcquireDouble.
                h = Utils.AcquireDouble(profileValues[0]);
                b = Utils.AcquireDouble(profileValues[1]);
                tf = Utils.AcquireDouble(profileValues[2]);
                tw = Utils.AcquireDouble(profileValues[3]);
            }

        }

        /// <summary>
        /// Same parsing as GetTCParameters after stripping "LC", except that the first number is
        /// the width and the second the height: "LC300*600*150*200" gives b 300, h 600, tf 150, tw
        /// 200.
        /// </summary>
        public static void GetLcParameters(string profileString, ref double h, ref double b, ref double tw, ref double tf)
        {


            h = 0;
            b = 0;
            tw = 0;
            tf = 0;


            // As with TC, every "LC" in the string is removed.
            string insideData = profileString.Replace(ConcreteLParametricProfilePrefix, string.Empty);

            string[] profileValues = insideData.Split(new char[] { '-', 'X', 'x', '*' }, StringSplitOptions.RemoveEmptyEntries);

            // Fewer than four parts leave all four outputs at 0.
            if (profileValues.Length >= 4)
            {
                // Width before height here, the reverse of the TC order.
                b = Utils.AcquireDouble(profileValues[0]);
                h = Utils.AcquireDouble(profileValues[1]);
                tf = Utils.AcquireDouble(profileValues[2]);
                tw = Utils.AcquireDouble(profileValues[3]);
            }
        }

        #endregion
        

        /// <summary>
        /// Chooses the code mapping by which map holds section.ID, checking horizontal first. Only
        /// the ID is looked up, so the code is computed from the positions of the section passed
        /// in, not the stored one. A section whose ID is in neither map gets "CC".
        /// </summary>
        public static string GetMidasSectionOffsetCode(Section section)
        {
            if (horizontalSection.ContainsKey(section.ID))
                return GetMidasSectionOffsetCodeForHorizontalSection(section);
            else if (verticalSection.ContainsKey(section.ID))
                return GetMidasSectionOffsetCodeForVerticalSection(section);
            else

                return "CC";
        }

        //Get the inner reference position (on tekla model) from the "midas Code"
        //This method is designed to allow extend other profiles besides T and C without major changes
        public static void SetTeklaSectionOffsetPositionByMidasCode(string offsetCode, ref Section crossSection)
        {

            // Turns an offset code back into depth and plane positions, using one table for C
            // profiles and another for every other type; rotation position is not set. A code not
            // in the table, including an empty string, leaves both positions unchanged. Example:
            // "LT" gives FRONT and RIGHT for a C profile but BEHIND and LEFT for the others.
            if (crossSection.Type == ProfileType.C)
            {
                // In the C table codes ending in T give FRONT, codes ending in B give BEHIND, and
                // the first letter L maps to plane RIGHT and R to LEFT.
                switch (offsetCode)
                {
                    case "LT":

                        crossSection.DepthPosition = Tekla.Structures.Model.Position.DepthEnum.FRONT;
                        crossSection.PlanePosition = Tekla.Structures.Model.Position.PlaneEnum.RIGHT;

                        break;

                    case "CT":

                        crossSection.DepthPosition = Tekla.Structures.Model.Position.DepthEnum.FRONT;
                        crossSection.PlanePosition = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;

                        break;

                    case "RT":

                        crossSection.DepthPosition = Tekla.Structures.Model.Position.DepthEnum.FRONT;
                        crossSection.PlanePosition = Tekla.Structures.Model.Position.PlaneEnum.LEFT;

                        break;

                    case "LB":

                        crossSection.DepthPosition = Tekla.Structures.Model.Position.DepthEnum.BEHIND;
                        crossSection.PlanePosition = Tekla.Structures.Model.Position.PlaneEnum.RIGHT;

                        break;

                    case "CB":

                        crossSection.DepthPosition = Tekla.Structures.Model.Position.DepthEnum.BEHIND;
                        crossSection.PlanePosition = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;

                        break;

                    case "RB":

                        crossSection.DepthPosition = Tekla.Structures.Model.Position.DepthEnum.BEHIND;
                        crossSection.PlanePosition = Tekla.Structures.Model.Position.PlaneEnum.LEFT;

                        break;

                    // The constant's value "LC" acts as the left-centre code here; for C it maps
                    // to MIDDLE depth and RIGHT plane, the mirror of "RC" below.
                    case ProfileController.ConcreteLParametricProfilePrefix: //Special conversion for L-Concrete Profiles

                        crossSection.DepthPosition = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
                        crossSection.PlanePosition = Tekla.Structures.Model.Position.PlaneEnum.RIGHT;

                        break;


                    case "CC":

                        crossSection.DepthPosition = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
                        crossSection.PlanePosition = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;

                        break;

                    case "RC":

                        crossSection.DepthPosition = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
                        crossSection.PlanePosition = Tekla.Structures.Model.Position.PlaneEnum.LEFT;

                        break;

                }
            }
            else
            {
                // In this table codes ending in T give BEHIND and codes ending in B give FRONT,
                // and left and right map straight across, the reverse of the C table on both axes.
                switch (offsetCode)
                {
                    case "LT":

                        crossSection.DepthPosition = Tekla.Structures.Model.Position.DepthEnum.BEHIND;
                        crossSection.PlanePosition = Tekla.Structures.Model.Position.PlaneEnum.LEFT;

                        break;

                    case "CT":

                        crossSection.DepthPosition = Tekla.Structures.Model.Position.DepthEnum.BEHIND;
                        crossSection.PlanePosition = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;

                        break;

                    case "RT":
                        ;
                        crossSection.DepthPosition = Tekla.Structures.Model.Position.DepthEnum.BEHIND;
                        crossSection.PlanePosition = Tekla.Structures.Model.Position.PlaneEnum.RIGHT;

                        break;

                    case "LB":

                        crossSection.DepthPosition = Tekla.Structures.Model.Position.DepthEnum.FRONT;
                        crossSection.PlanePosition = Tekla.Structures.Model.Position.PlaneEnum.LEFT;

                        break;

                    case "CB":

                        crossSection.DepthPosition = Tekla.Structures.Model.Position.DepthEnum.FRONT;
                        crossSection.PlanePosition = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;

                        break;

                    case "RB":

                        crossSection.DepthPosition = Tekla.Structures.Model.Position.DepthEnum.FRONT;
                        crossSection.PlanePosition = Tekla.Structures.Model.Position.PlaneEnum.RIGHT;

                        break;

                    // For non-C types "LC" gives MIDDLE and LEFT and "RC" gives MIDDLE and RIGHT.
                    case ProfileController.ConcreteLParametricProfilePrefix: //Special conversion for L-Concrete Profiles

                        crossSection.DepthPosition = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
                        crossSection.PlanePosition = Tekla.Structures.Model.Position.PlaneEnum.LEFT;

                        break;

                    case "CC":

                        crossSection.DepthPosition = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
                        crossSection.PlanePosition = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;

                        break;

                    case "RC":

                        crossSection.DepthPosition = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
                        crossSection.PlanePosition = Tekla.Structures.Model.Position.PlaneEnum.RIGHT;

                        break;

                }
            }

            // Runs whatever the code, even when it matched no case; every type except L has its
            // depth offset negated, so 50 becomes -50, and calling this twice on one section
            // restores the original sign.
            if (crossSection.Type != ProfileType.L)
                crossSection.OffsetDepth *= -1;
        }

        /// <summary>
        /// Adjusts both end sections of a vertical member in place according to the start section's
        /// type: T turns the sections by 180 degrees; C swaps depth FRONT and BEHIND, turns the
        /// sections by 180 and negates the member's own rotation; every other type swaps plane
        /// LEFT/RIGHT and depth FRONT/BEHIND. MIDDLE positions stay as they are, and the end
        /// section's type is never checked.
        /// </summary>
        public static void AdjustSectionForVerticalMemberForImport(ref Member member)
        {

            // These locals refer to the member's own section objects, so rotation changes made
            // through them land on the member.
            Section firstSection = member.StartSection;
            Section secondSection = member.EndSection;

            // Positions are read into locals first and written back at the end, so each swap works
            // from the original values and the final writes apply every branch's result at once.
            Tekla.Structures.Model.Position.PlaneEnum firstSectionPlane = member.StartSection.PlanePosition;
            Tekla.Structures.Model.Position.PlaneEnum secondSectionPlane = member.EndSection.PlanePosition;


            Tekla.Structures.Model.Position.DepthEnum firstSectionDepth = member.StartSection.DepthPosition;
            Tekla.Structures.Model.Position.DepthEnum secondSectionDepth = member.EndSection.DepthPosition;

            // Only rotation changes here; the plane and depth locals keep the values read above,
            // so the final writes leave them as they were. Angles are not wrapped: 270 becomes
            // 450.
            if (member.StartSection.Type == ProfileType.T)
            {
                //This is done because for vertical elements the T-Shape are looking the other way
                // We use the offset angle in order to achieve this

                firstSection.OffsetRotation = firstSection.OffsetRotation + 180;

                // Skipped when both ends share one section object, so that object is turned once,
                // not twice.
                if (secondSection != firstSection)
                    secondSection.OffsetRotation = secondSection.OffsetRotation + 180;

            }
            else if (member.StartSection.Type == ProfileType.C)
            {
                //This is done because for vertical elements the C-Shape are looking the other way
                // We use the offset angle in order to achieve this

                if (firstSectionDepth == Tekla.Structures.Model.Position.DepthEnum.BEHIND)
                    firstSectionDepth = Tekla.Structures.Model.Position.DepthEnum.FRONT;
                else if (firstSectionDepth == Tekla.Structures.Model.Position.DepthEnum.FRONT)
                    firstSectionDepth = Tekla.Structures.Model.Position.DepthEnum.BEHIND;

                // The end depth is swapped independently, so a member whose ends differ keeps that
                // difference after the flip.
                if (secondSectionDepth == Tekla.Structures.Model.Position.DepthEnum.BEHIND)
                    secondSectionDepth = Tekla.Structures.Model.Position.DepthEnum.FRONT;
                else if (secondSectionDepth == Tekla.Structures.Model.Position.DepthEnum.FRONT)
                    secondSectionDepth = Tekla.Structures.Model.Position.DepthEnum.BEHIND;


                // Example: a start rotation of 90 becomes 270, and below a member rotation of 15
                // becomes -15.
                firstSection.OffsetRotation = firstSection.OffsetRotation + 180;

                if (secondSection != firstSection)
                    secondSection.OffsetRotation = secondSection.OffsetRotation + 180;

                //Must invert rotation angle

                member.OffsetRotation = member.OffsetRotation * -1;


            }
            else
            {
                // Each swap maps RIGHT to LEFT and LEFT to RIGHT and leaves MIDDLE untouched; the
                // else-if keeps a value just swapped from being swapped back.
                if (firstSectionPlane == Tekla.Structures.Model.Position.PlaneEnum.RIGHT)
                    firstSectionPlane = Tekla.Structures.Model.Position.PlaneEnum.LEFT;
                else if (firstSectionPlane == Tekla.Structures.Model.Position.PlaneEnum.LEFT)
                    firstSectionPlane = Tekla.Structures.Model.Position.PlaneEnum.RIGHT;


                if (secondSectionPlane == Tekla.Structures.Model.Position.PlaneEnum.RIGHT)
                    secondSectionPlane = Tekla.Structures.Model.Position.PlaneEnum.LEFT;
                else if (secondSectionPlane == Tekla.Structures.Model.Position.PlaneEnum.LEFT)
                    secondSectionPlane = Tekla.Structures.Model.Position.PlaneEnum.RIGHT;


                // Depth is swapped the same way, FRONT to BEHIND and back, with MIDDLE kept.
                if (firstSectionDepth == Tekla.Structures.Model.Position.DepthEnum.BEHIND)
                    firstSectionDepth = Tekla.Structures.Model.Position.DepthEnum.FRONT;
                else if (firstSectionDepth == Tekla.Structures.Model.Position.DepthEnum.FRONT)
                    firstSectionDepth = Tekla.Structures.Model.Position.DepthEnum.BEHIND;

                if (secondSectionDepth == Tekla.Structures.Model.Position.DepthEnum.BEHIND)
                    secondSectionDepth = Tekla.Structures.Model.Position.DepthEnum.FRONT;
                else if (secondSectionDepth == Tekla.Structures.Model.Position.DepthEnum.FRONT)
                    secondSectionDepth = Tekla.Structures.Model.Position.DepthEnum.BEHIND;
            }



            // Written through member.StartSection and member.EndSection; when both are one object,
            // the end write repeats the start write with the same values, since both locals came
            // from that object.
            member.StartSection.PlanePosition = firstSectionPlane;
            member.EndSection.PlanePosition = secondSectionPlane;

            member.StartSection.DepthPosition = firstSectionDepth;
            member.EndSection.DepthPosition = secondSectionDepth;
        }

        /// <summary>
        /// Adjusts a member's end sections in place for import according to the start section's
        /// type: C negates each section's rotation and adds 180; L subtracts 180 and swaps plane
        /// LEFT/RIGHT and depth FRONT/BEHIND; other types keep their values, and the final writes
        /// then put the original positions back.
        /// </summary>
        public static void AdjustSectionForMemberForImport(ref Member member)
        {

            // Locals are the member's own section objects, so rotation changes made through them
            // stick.
            Section firstSection = member.StartSection;
            Section secondSection = member.EndSection;

            // Captured before any change, so the swaps below work from the values the member
            // arrived with.
            Tekla.Structures.Model.Position.PlaneEnum firstPlane = member.StartSection.PlanePosition;
            Tekla.Structures.Model.Position.PlaneEnum secondSectionPlane = member.EndSection.PlanePosition;


            Tekla.Structures.Model.Position.DepthEnum firstSectionDepth = member.StartSection.DepthPosition;
            Tekla.Structures.Model.Position.DepthEnum secondSectionDepth = member.EndSection.DepthPosition;

            // Only the start section's type is checked; the end section follows the same branch
            // whatever its own type.
            if (member.StartSection.Type == ProfileType.C)
            {
                //When the section has C-Shapes, they must be inverted in order to fit the model

                firstSection.OffsetRotation *= -1;

                if (secondSection != firstSection)
                    secondSection.OffsetRotation *= -1;

                // Together with the negation above: a rotation of 30 becomes -30 and then 150.
                firstSection.OffsetRotation = firstSection.OffsetRotation + 180;

                if (secondSection != firstSection)
                    secondSection.OffsetRotation = secondSection.OffsetRotation + 180;

            }
            else if (member.StartSection.Type == ProfileType.L)
            {
                //this is done because for L Shape we are using the "SB" as 
                //equivalent in tekla model

                member.StartSection.OffsetRotation = member.StartSection.OffsetRotation - 180;

                // member.StartSection is the same object as firstSection, so the start rotation
                // was just lowered by 180, for example 90 becomes -90; the end is lowered too
                // unless it is that same object.
                if (secondSection != firstSection)
                    secondSection.OffsetRotation = secondSection.OffsetRotation - 180;

                // Same LEFT/RIGHT swap as in the vertical adjustment, with MIDDLE left alone.
                if (firstPlane == Tekla.Structures.Model.Position.PlaneEnum.RIGHT)
                    firstPlane = Tekla.Structures.Model.Position.PlaneEnum.LEFT;
                else if (firstPlane == Tekla.Structures.Model.Position.PlaneEnum.LEFT)
                    firstPlane = Tekla.Structures.Model.Position.PlaneEnum.RIGHT;


                if (secondSectionPlane == Tekla.Structures.Model.Position.PlaneEnum.RIGHT)
                    secondSectionPlane = Tekla.Structures.Model.Position.PlaneEnum.LEFT;
                else if (secondSectionPlane == Tekla.Structures.Model.Position.PlaneEnum.LEFT)
                    secondSectionPlane = Tekla.Structures.Model.Position.PlaneEnum.RIGHT;


                // Depth swaps FRONT and BEHIND; MIDDLE stays.
                if (firstSectionDepth == Tekla.Structures.Model.Position.DepthEnum.BEHIND)
                    firstSectionDepth = Tekla.Structures.Model.Position.DepthEnum.FRONT;
                else if (firstSectionDepth == Tekla.Structures.Model.Position.DepthEnum.FRONT)
                    firstSectionDepth = Tekla.Structures.Model.Position.DepthEnum.BEHIND;

                if (secondSectionDepth == Tekla.Structures.Model.Position.DepthEnum.BEHIND)
                    secondSectionDepth = Tekla.Structures.Model.Position.DepthEnum.FRONT;
                else if (secondSectionDepth == Tekla.Structures.Model.Position.DepthEnum.FRONT)
                    secondSectionDepth = Tekla.Structures.Model.Position.DepthEnum.BEHIND;


            }

            // For types other than C and L these writes put back the values read at the top, so
            // they change nothing.
            member.StartSection.PlanePosition = firstPlane;

            member.StartSection.DepthPosition = firstSectionDepth;
            member.EndSection.PlanePosition = secondSectionPlane;
            member.EndSection.DepthPosition = secondSectionDepth;

        }

        #region ::: Profile Name Parsing

        /// <summary>
        /// Returns the characters before the first ASCII digit: "HEA300" gives "HEA", "300" gives
        /// an empty string, and a name with no digit is returned whole. A null name throws
        /// NullReferenceException when Length is read.
        /// </summary>
        public static string GetProfilePrefix(string profileString)
        {

            string result = string.Empty;

            for (int i = 0; i < profileString.Length; i++)
            {
                // Only '0' to '9' stop the scan, so letters, dots and other symbols stay in the
                // prefix.
                if (profileString[i] == '0' || profileString[i] == '1' || profileString[i] == '2' ||
                                             profileString[i] == '3' || profileString[i] == '4' ||
                                             profileString[i] == '5' || profileString[i] == '6' ||
                                             profileString[i] == '7' || profileString[i] == '8' ||
                                             profileString[i] == '9')
                    break;

                result = result + profileString[i].ToString();


            }

            // Nothing after the first digit is inspected, so "L50X5" gives "L" even though later
            // letters follow.
            return result;
        }

        #endregion

        //This method is used to center the angles of the members in the 0-360 range
        public static double NormalizeRotationAngle(double angle)
        {

            // Wraps an angle into the range [0, 360) by repeatedly subtracting or adding 360: 450
            // gives 90, 360 gives 0, -90 gives 270 and -720 gives 0. The number of passes grows
            // with the angle's size. NaN fails both comparisons and comes back unchanged.
            double result = angle;

            // The >= test is what turns exactly 360 into 0.
            while (result >= 360)
                result = result - 360;


            // The strict < keeps 0 as 0.
            while (result < 0)
                result = result + 360;


            return result;
        }
        #endregion
        #region :: HBeam Tabular Profile

        //This method is used for analysis exporter only
        public static void GetDimensionsFromRCDL(string profile, ref double h, ref double b1, ref double b2, ref double tw, ref double tf)
        {
            // Parses an RCDL profile name: removes "RCDL" and splits on '*' and '-', with the
            // parts in the order tw, h, b, tf. Example: "RCDL20*400*300*15" gives tw 20, h 400, b
            // 300, tf 15 and b1 = b2 = (300 - 20) / 2 = 140.
            string rawInfo = profile.Replace("RCDL", string.Empty);

            // Unlike the TC and LC parsers, 'X' and 'x' are not separators here.
            string[] rawParams = rawInfo.Split(new char[] { '*', '-' }, StringSplitOptions.RemoveEmptyEntries);

            // With fewer than four parts the ref outputs are left as the caller passed them;
            // nothing is reset first.
            if (rawParams.Length >= 4)
            {

                // TryParse with the invariant culture reads '.' as the decimal point; a part that
                // fails to parse sets its output to 0 instead of throwing.
                double.TryParse(rawParams[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out h);
                double.TryParse(rawParams[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double b);
                double.TryParse(rawParams[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out tw);
                double.TryParse(rawParams[3], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out tf);

                // Both are the width that remains after removing tw, split evenly in two, so b1
                // and b2 are always equal.
                b1 = (b - tw) / 2;
                b2 = (b - tw) / 2;
            }


        }

        #endregion
        #region :: Beta Angle

        //This method is used first by :
        // Midas Export - to determine the correct beta angle for the export with all the midas export profiles
        // Import plugin - to determine the correct beta angle for the import with all the profiles imported.
        public static double AdjustBetaAngleByProfile(string analysisApplicationName, double beta, Member member, ref bool mustInvertGrip)
        {

            // Starts from beta and adjusts it by the start section's type; types without a change
            // below return beta unchanged. mustInvertGrip is written only in the T_INVERTED,
            // horizontal L and C branches, so in every other case the caller's value passes
            // through. The result is not wrapped into 0-360.
            double result = beta;//Default, if profile are not in the others categories

            // Only the start section's type is read; the end section does not affect the angle.
            switch (member.StartSection.Type)
            {
                case ProfileType.SB:
                    break;
                // A vertical T adds 180, so 90 becomes 270; a horizontal T keeps beta.
                case ProfileType.T:
                    if (member.IsVertical)
                        result += 180;
                    break;

                // Sets the grip flag only; the angle is unchanged.
                case ProfileType.T_INVERTED:
                    mustInvertGrip = true;
                    break;

                case ProfileType.H:
                    break;


                case ProfileType.I:
                    break;

                // Horizontal L: 30 becomes 210 and the grip flag is cleared; a vertical L returns
                // beta and leaves the flag alone.
                case ProfileType.L:

                    if (!member.IsVertical)
                    {
                        result += 180;
                        mustInvertGrip = false;
                    }//Other L-Profile does not need to make changes in flags

                    break;

                case ProfileType.Z:
                    break;

                // Every C branch sets the grip flag to true; only the angle differs by orientation
                // and application.
                case ProfileType.C:

                    // Horizontal C: beta is negated, so 30 becomes -30.
                    if (!member.IsVertical)
                    {
                        mustInvertGrip = true;
                        result *= -1;
                    }
                    else
                    {
                        //In this case we directly sends the C profile

                        if (analysisApplicationName == "TS_MODEST_PLUGIN" ||
                           analysisApplicationName == "TS_MIDAS_PLUGIN")
                        {
                            // These two application names keep beta as it is; the comparison is
                            // exact and case-sensitive.
                            mustInvertGrip = true;
                        }
                        else
                        {
                            // Any other application name gets beta plus 180, so 30 becomes 210.
                            result += 180;
                            mustInvertGrip = true;
                        }

                    }

                    break;



                case ProfileType.RECT_PIPE:
                    break;

                case ProfileType.SR:
                    break;

                case ProfileType.PIPE:
                    break;
                case ProfileType.UNDEFINED:
                    break;
                // Applied in both orientations: 45 gives 225 here.
                case ProfileType.TWIN_L1:
                    result += 180;
                    break;
                // 45 gives -45 here, also in both orientations.
                case ProfileType.TWIN_L2:
                    result -= 90.0;
                    break;
                case ProfileType.TWIN_C1:
                    break;
                case ProfileType.TWIN_C2:
                    break;
            }

            // A type missing from the switch falls through to here with beta unchanged.
            return result;
        }

        #endregion
        #region: Midas Convention

        /// <summary>
        /// True for a vertical C section or any T_INVERTED section, false for everything else,
        /// including a horizontal C.
        /// </summary>
        public static bool IsSwapNodeNeededForImport(Section section, bool isVertical)
        {
            // The single & evaluates both operands; both are plain reads, so the result is the
            // same as with &&.
            if ((
              section.Type == ProfileType.C & isVertical) || //isVertical --> C-Shape needs to be swap from Midas to Tekla
              (section.Type == ProfileType.T_INVERTED) // It has to be swapped from Midas to tekla because is different
                )
            {
                return true;
            }
            else return false;
        }

        #endregion

        #region Private Methods

        #region :: Equal And Similar Section Methods


        //According to this method:
        //First step : Check if we have two sections with the same values except for offsets --> Now two sections with the same values
        //are considered the same section and only different offsets make then different.

        //This is made because of the conversion between Midas and Tekla

        //Second step: Check if we have section offsets... for example: we have two sections with same properties and values, but are located
        //on diferent sides... then is not necesary two use both sections, just one is enough --> before the first step, this check was not done.
        private static bool IsSimilar(Section section1, Section section, bool isVertical)
        {

            // Compares name, external name, type, warping flag and each listed property with exact
            // equality; ID, reference axis and the position enums are not compared directly.
            // Name.Equals is called on section1, so a stored section with a null name throws
            // NullReferenceException.
            bool result = section1.Name.Equals(section.Name) &&
            section1.ExternalName == section.ExternalName &&
            section1.A == section.A &&
            section1.Avy == section.Avy &&
            section1.Avz == section.Avz &&
            section1.G == section.G &&
            section1.It == section.It &&
            section1.Iw == section.Iw &&
            section1.Iy == section.Iy &&
            section1.Iyy == section.Iyy &&
            section1.Iz == section.Iz &&
            section1.Izz == section.Izz &&
            section1.Wplyy == section.Wplyy &&
            section1.Wplzz == section.Wplzz &&
            section1.Wyy == section.Wyy &&
            section1.Wzz == section.Wzz &&
            section1.H == section.H &&
            section1.B == section.B &&
            section1.Tw == section.Tw &&
            section1.Tf == section.Tf &&
            section1.B1 == section.B1 &&
            section1.B2 == section.B2 &&
            section1.B3 == section.B3 &&
            section1.B4 == section.B4 &&
            section1.T1 == section.T1 &&
            section1.T2 == section.T2 &&
            section1.T3 == section.T3 &&
            section1.T4 == section.T4 &&
            section1.R1 == section.R1 &&
            section1.R2 == section.R2 &&
            section1.UseWarpingEffect == section.UseWarpingEffect &&
            section1.Type == section.Type;

            ////And now we check the offsets,Steps for checking offset equality:

            if (result)
            {
                // Offset codes are computed only when every property matches, with the vertical or
                // horizontal mapping chosen by the caller. Two sections with different enums still
                // match if they give the same code: for a horizontal section of a type other than
                // L or C, FRONT depth with TOP rotation and RIGHT plane, and FRONT depth with
                // FRONT rotation and LEFT plane, both give "RB".
                string comparer1 = isVertical ? GetMidasSectionOffsetCodeForVerticalSection(section1) :
                                                GetMidasSectionOffsetCodeForHorizontalSection(section1);

                string comparer2 = isVertical ? GetMidasSectionOffsetCodeForVerticalSection(section) :
                                                GetMidasSectionOffsetCodeForHorizontalSection(section);

                // Two empty codes from unmatched enums are equal here, so such sections count as
                // similar.
                if (comparer1 != comparer2)
                    result = false;

            }

            // True only when all properties and the offset code agree.
            return result;
        }

        #endregion
       /// <summary>
       /// Looks up a code from depth, rotation and plane through nested switches, then remaps it
       /// for L and C profiles. Any enum value outside the listed cases leaves the result empty,
       /// and an empty result passes through the remapping unchanged. Example: depth FRONT,
       /// rotation BELOW, plane MIDDLE gives "CT"; an L section turns that into "CB", and a C
       /// section keeps "CT".
       /// </summary>
       private static string GetMidasSectionOffsetCodeForHorizontalSection(Section section)
        {
            string result = string.Empty;

            // With FRONT depth, rotation FRONT yields the right column (RB, RC, RT for planes
            // LEFT, MIDDLE, RIGHT), TOP the bottom row (LB, CB, RB), BACK the left column (LT, LC,
            // LB) and BELOW the top row (RT, CT, LT).
            if (section.DepthPosition == Tekla.Structures.Model.Position.DepthEnum.FRONT)
            {
                switch (section.RotationPosition)
                {

                    case Tekla.Structures.Model.Position.RotationEnum.FRONT:

                        switch (section.PlanePosition)
                        {
                            case Tekla.Structures.Model.Position.PlaneEnum.LEFT:
                                result = "RB";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.MIDDLE:
                                result = "RC";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.RIGHT:
                                result = "RT";
                                break;

                            default:
                                break;
                        }

                        break;

                    case Tekla.Structures.Model.Position.RotationEnum.TOP:

                        switch (section.PlanePosition)
                        {
                            case Tekla.Structures.Model.Position.PlaneEnum.LEFT:
                                result = "LB";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.MIDDLE:
                                result = "CB";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.RIGHT:
                                result = "RB";
                                break;

                            default:
                                break;
                        }
                        break;

                    case Tekla.Structures.Model.Position.RotationEnum.BACK:

                        switch (section.PlanePosition)
                        {
                            case Tekla.Structures.Model.Position.PlaneEnum.LEFT:
                                result = "LT";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.MIDDLE:
                                result = ConcreteLParametricProfilePrefix;
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.RIGHT:
                                result = "LB";
                                break;

                            default:
                                break;
                        }

                        break;

                    case Tekla.Structures.Model.Position.RotationEnum.BELOW:

                        switch (section.PlanePosition)
                        {
                            case Tekla.Structures.Model.Position.PlaneEnum.LEFT:
                                result = "RT";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.MIDDLE:
                                result = "CT";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.RIGHT:
                                result = "LT";
                                break;

                            default:
                                break;
                        }

                        break;

                    default:
                        break;
                }

            }
            else if (section.DepthPosition == Tekla.Structures.Model.Position.DepthEnum.MIDDLE)
            {
                // With MIDDLE depth a MIDDLE plane gives "CC" for every rotation; rotations FRONT
                // and BACK give the centre column (CB or CT), and TOP and BELOW give the centre
                // row (LC or RC).
                switch (section.RotationPosition)
                {

                    case Tekla.Structures.Model.Position.RotationEnum.FRONT:

                        switch (section.PlanePosition)
                        {
                            case Tekla.Structures.Model.Position.PlaneEnum.LEFT:
                                result = "CB";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.MIDDLE:
                                result = "CC";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.RIGHT:
                                result = "CT";
                                break;

                            default:
                                break;
                        }

                        break;

                    case Tekla.Structures.Model.Position.RotationEnum.TOP:

                        switch (section.PlanePosition)
                        {
                            case Tekla.Structures.Model.Position.PlaneEnum.LEFT:
                                result = ConcreteLParametricProfilePrefix;
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.MIDDLE:
                                result = "CC";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.RIGHT:
                                result = "RC";
                                break;

                            default:
                                break;
                        }

                        break;

                    case Tekla.Structures.Model.Position.RotationEnum.BACK:
                        switch (section.PlanePosition)
                        {
                            case Tekla.Structures.Model.Position.PlaneEnum.LEFT:
                                result = "CT";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.MIDDLE:
                                result = "CC";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.RIGHT:
                                result = "CB";
                                break;

                            default:
                                break;
                        }

                        break;

                    case Tekla.Structures.Model.Position.RotationEnum.BELOW:

                        switch (section.PlanePosition)
                        {
                            case Tekla.Structures.Model.Position.PlaneEnum.LEFT:
                                result = "RC";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.MIDDLE:
                                result = "CC";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.RIGHT:
                                result = ConcreteLParametricProfilePrefix;
                                break;

                            default:
                                break;
                        }

                        break;

                    default:
                        break;
                }

            }
            else if (section.DepthPosition == Tekla.Structures.Model.Position.DepthEnum.BEHIND)
            {

                // BEHIND depth gives the opposite side of FRONT for each rotation: FRONT the left
                // column (LB, LC, LT), TOP the top row (LT, CT, RT), BACK the right column (RT,
                // RC, RB) and BELOW the bottom row (RB, CB, LB).
                switch (section.RotationPosition)
                {

                    case Tekla.Structures.Model.Position.RotationEnum.FRONT:

                        switch (section.PlanePosition)
                        {
                            case Tekla.Structures.Model.Position.PlaneEnum.LEFT:
                                result = "LB";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.MIDDLE:
                                result = ConcreteLParametricProfilePrefix;
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.RIGHT:
                                result = "LT";
                                break;

                            default:
                                break;
                        }

                        break;

                    case Tekla.Structures.Model.Position.RotationEnum.TOP:

                        switch (section.PlanePosition)
                        {
                            case Tekla.Structures.Model.Position.PlaneEnum.LEFT:
                                result = "LT";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.MIDDLE:
                                result = "CT";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.RIGHT:
                                result = "RT";
                                break;

                            default:
                                break;
                        }

                        break;

                    case Tekla.Structures.Model.Position.RotationEnum.BACK:

                        switch (section.PlanePosition)
                        {
                            case Tekla.Structures.Model.Position.PlaneEnum.LEFT:
                                result = "RT";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.MIDDLE:
                                result = "RC";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.RIGHT:
                                result = "RB";
                                break;

                            default:
                                break;
                        }


                        break;

                    case Tekla.Structures.Model.Position.RotationEnum.BELOW:

                        switch (section.PlanePosition)
                        {
                            case Tekla.Structures.Model.Position.PlaneEnum.LEFT:
                                result = "RB";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.MIDDLE:
                                result = "CB";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.RIGHT:
                                result = "LB";
                                break;

                            default:
                                break;
                        }



                        break;

                    default:
                        break;
                }

            }

            //Swap the offset codes for this profile becuase of convention inside the Analytical model

            if (section.Type == ProfileType.L)
            {
                // For L the code is reflected through the centre: left and right letters swap and
                // top and bottom letters swap, so "LT" becomes "RB" and "LC" becomes "RC"; "CC"
                // falls to default and is kept.
                switch (result)
                {
                    case "LT":
                        result = "RB";
                        break;

                    case "CT":
                        result = "CB";
                        break;

                    case "RT":
                        result = "LB";
                        break;

                    case ProfileController.ConcreteLParametricProfilePrefix:
                        result = "RC";
                        break;

                    case "RC":
                        result = ConcreteLParametricProfilePrefix;
                        break;

                    case "LB":
                        result = "RT";
                        break;

                    case "CB":
                        result = "CT";
                        break;

                    case "RB":
                        result = "LT";
                        break;

                    default:
                        break;
                }
            }
            else if (section.Type == ProfileType.C)
            {
                // For C only left and right swap, so "LT" becomes "RT" and "RC" becomes "LC"; the
                // centre-column codes "CT" and "CB" map to themselves.
                switch (result)
                {
                    case "LT":
                        result = "RT";
                        break;

                    case "CT":
                        result = "CT";
                        break;

                    case "RT":
                        result = "LT";
                        break;

                    case ProfileController.ConcreteLParametricProfilePrefix:
                        result = "RC";
                        break;

                    case "RC":
                        result = ConcreteLParametricProfilePrefix;
                        break;

                    case "LB":
                        result = "RB";
                        break;

                    case "CB":
                        result = "CB";
                        break;

                    case "RB":
                        result = "LB";
                        break;

                    default:
                        break;
                }

            }


            // Empty when no table entry matched; GetMidasSectionOffsetCode returns this as is.
            return result;


        }
        /// <summary>
        /// Vertical counterpart of the horizontal mapping, with its own tables and with remaps for
        /// T and C rather than L and C. Example: depth BEHIND, rotation TOP, plane LEFT gives "RB";
        /// a T section turns that into "LT", and a C section into "RT".
        /// </summary>
        private static string GetMidasSectionOffsetCodeForVerticalSection(Section section)
        {
            string result = string.Empty;

            // The early return also skips the T and C remaps, so a CENTER-axis section gets "CC"
            // whatever its type or positions.
            if (section.ReferenceAxisForMember ==
                Tekla.Structures.Analysis.AnalysisModel.AxisLocationEnum.CENTER)
            {
                result = "CC";
                return result;
            }

            // With FRONT depth, rotation FRONT yields the left column (LT, LC, LB for planes LEFT,
            // MIDDLE, RIGHT), TOP the top row (RT, CT, LT), BACK the right column (RB, RC, RT) and
            // BELOW the bottom row (LB, CB, RB).
            if (section.DepthPosition == Tekla.Structures.Model.Position.DepthEnum.FRONT)
            {
                switch (section.RotationPosition)
                {

                    case Tekla.Structures.Model.Position.RotationEnum.FRONT:

                        switch (section.PlanePosition)
                        {
                            case Tekla.Structures.Model.Position.PlaneEnum.LEFT:
                                result = "LT";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.MIDDLE:
                                result = ConcreteLParametricProfilePrefix;
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.RIGHT:
                                result = "LB";
                                break;

                            default:
                                break;
                        }

                        break;

                    case Tekla.Structures.Model.Position.RotationEnum.TOP:

                        switch (section.PlanePosition)
                        {
                            case Tekla.Structures.Model.Position.PlaneEnum.LEFT:
                                result = "RT";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.MIDDLE:
                                result = "CT";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.RIGHT:
                                result = "LT";
                                break;

                            default:
                                break;
                        }

                        break;

                    case Tekla.Structures.Model.Position.RotationEnum.BACK:

                        switch (section.PlanePosition)
                        {
                            case Tekla.Structures.Model.Position.PlaneEnum.LEFT:
                                result = "RB";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.MIDDLE:
                                result = "RC";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.RIGHT:
                                result = "RT";
                                break;

                            default:
                                break;
                        }

                        break;

                    case Tekla.Structures.Model.Position.RotationEnum.BELOW:

                        switch (section.PlanePosition)
                        {
                            case Tekla.Structures.Model.Position.PlaneEnum.LEFT:
                                result = "LB";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.MIDDLE:
                                result = "CB";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.RIGHT:
                                result = "RB";
                                break;

                            default:
                                break;
                        }

                        break;

                    default:
                        break;
                }

            }
            else if (section.DepthPosition == Tekla.Structures.Model.Position.DepthEnum.MIDDLE)
            {
                // With MIDDLE depth a MIDDLE plane gives "CC" for every rotation; FRONT and BACK
                // give the centre column (CT or CB) and TOP and BELOW the centre row (RC or LC).
                switch (section.RotationPosition)
                {

                    case Tekla.Structures.Model.Position.RotationEnum.FRONT:

                        switch (section.PlanePosition)
                        {
                            case Tekla.Structures.Model.Position.PlaneEnum.LEFT:
                                result = "CT";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.MIDDLE:
                                result = "CC";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.RIGHT:
                                result = "CB";
                                break;

                            default:
                                break;
                        }

                        break;

                    case Tekla.Structures.Model.Position.RotationEnum.TOP:

                        switch (section.PlanePosition)
                        {
                            case Tekla.Structures.Model.Position.PlaneEnum.LEFT:
                                result = "RC";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.MIDDLE:
                                result = "CC";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.RIGHT:
                                result = ConcreteLParametricProfilePrefix;
                                break;

                            default:
                                break;
                        }
                        // TOP here gives "RC" for LEFT and "LC" for RIGHT, the reverse of the
                        // horizontal TOP row.
                        break;

                    case Tekla.Structures.Model.Position.RotationEnum.BACK:
                        switch (section.PlanePosition)
                        {
                            case Tekla.Structures.Model.Position.PlaneEnum.LEFT:
                                result = "CB";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.MIDDLE:
                                result = "CC";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.RIGHT:
                                result = "CT";
                                break;

                            default:
                                break;
                        }

                        break;

                    case Tekla.Structures.Model.Position.RotationEnum.BELOW:

                        switch (section.PlanePosition)
                        {
                            case Tekla.Structures.Model.Position.PlaneEnum.LEFT:
                                result = ConcreteLParametricProfilePrefix;
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.MIDDLE:
                                result = "CC";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.RIGHT:
                                result = "RC";
                                break;

                            default:
                                break;
                        }

                        break;

                    default:
                        break;
                }

            }
            else if (section.DepthPosition == Tekla.Structures.Model.Position.DepthEnum.BEHIND)
            {
                // BEHIND depth mirrors FRONT: rotation FRONT gives the right column (RT, RC, RB),
                // TOP the bottom row (RB, CB, LB), BACK the left column (LB, LC, LT) and BELOW the
                // top row (LT, CT, RT).
                switch (section.RotationPosition)
                {

                    case Tekla.Structures.Model.Position.RotationEnum.FRONT:
                        switch (section.PlanePosition)
                        {
                            case Tekla.Structures.Model.Position.PlaneEnum.LEFT:
                                result = "RT";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.MIDDLE:
                                result = "RC";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.RIGHT:
                                result = "RB";
                                break;

                            default:
                                break;
                        }

                        break;

                    case Tekla.Structures.Model.Position.RotationEnum.TOP:

                        switch (section.PlanePosition)
                        {
                            case Tekla.Structures.Model.Position.PlaneEnum.LEFT:
                                result = "RB";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.MIDDLE:
                                result = "CB";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.RIGHT:
                                result = "LB";
                                break;

                            default:
                                break;
                        }

                        break;

                    case Tekla.Structures.Model.Position.RotationEnum.BACK:

                        switch (section.PlanePosition)
                        {
                            case Tekla.Structures.Model.Position.PlaneEnum.LEFT:
                                result = "LB";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.MIDDLE:
                                result = ConcreteLParametricProfilePrefix;
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.RIGHT:
                                result = "LT";
                                break;

                            default:
                                break;
                        }


                        break;

                    case Tekla.Structures.Model.Position.RotationEnum.BELOW:

                        switch (section.PlanePosition)
                        {
                            case Tekla.Structures.Model.Position.PlaneEnum.LEFT:
                                result = "LT";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.MIDDLE:
                                result = "CT";
                                break;

                            case Tekla.Structures.Model.Position.PlaneEnum.RIGHT:
                                result = "RT";
                                break;

                            default:
                                break;
                        }

                        break;

                    default:
                        break;
                }

            }
            //Swap for T and C profiles

            if (section.Type == ProfileType.T)
            {
                // For T the code is reflected through the centre, the same remap the horizontal
                // mapping uses for L: "LT" becomes "RB", "LC" becomes "RC", and "CC" is kept.
                switch (result)
                {
                    case "LT":
                        result = "RB";
                        break;

                    case "CT":
                        result = "CB";
                        break;

                    case "RT":
                        result = "LB";
                        break;

                    case ProfileController.ConcreteLParametricProfilePrefix:
                        result = "RC";
                        break;

                    case "RC":
                        result = ConcreteLParametricProfilePrefix;
                        break;

                    case "LB":
                        result = "RT";
                        break;

                    case "CB":
                        result = "CT";
                        break;

                    case "RB":
                        result = "LT";
                        break;

                    default:
                        break;
                }
            }
            else if (section.Type == ProfileType.C)
            {
                // For C only top and bottom swap, so "LT" becomes "LB"; the middle-row codes "LC",
                // "CC" and "RC" stay as they are.
                switch (result)
                {
                    case "LT":
                        result = "LB";
                        break;

                    case "CT":
                        result = "CB";
                        break;

                    case "RT":
                        result = "RB";
                        break;

                    case ProfileController.ConcreteLParametricProfilePrefix:
                        result = ConcreteLParametricProfilePrefix;
                        break;

                    case "RC":
                        result = "RC";
                        break;

                    case "LB":
                        result = "LT";
                        break;

                    case "CB":
                        result = "CT";
                        break;

                    case "RB":
                        result = "RT";
                        break;

                    default:
                        break;
                }
            }


            // An empty string from an unmatched enum is returned unchanged, and IsSimilar treats
            // two empty results as equal.
            return result;


        }
        #endregion
    }
}
