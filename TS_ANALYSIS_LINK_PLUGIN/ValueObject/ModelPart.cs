/*
 * Groups the analysis elements that come from one model object, keeping that object in Tag.
 * AddElement links each element back to this part, and HasMembers and HasPlates judge the kind by
 * the first element only.
 */
using System.Collections.Generic;

using Tekla.Structures.Analysis;


namespace TS_ANALYSIS_LINK_PLUGIN.ValueObject
{
    public class ModelPart
    {

        public ModelPart()
        {
            // The parameterless form starts with ModelID -1 and an empty list; the id overload
            // chains to it first.
            this.ModelID = -1;
            this.Elements = new List<Element>();
        }

        public ModelPart(int modelID) : this()
        {
            this.ModelID = modelID;
         }

        public int ModelID { get; set; }

        public object Tag { get; set; } // Visualization object (e.g. member)

        public List<Element> Elements { get; set; } //It is one for member and 
                                                    //more for panel, because is composed with more 
                                                    //analysis panel


        public void AddElement(Element element)
        {
            // Sets the back-reference that Member.BetaAngle follows to reach Tag.
            this.Elements.Add(element);
            element.ModelPart = this;
        }

        public bool HasMembers()
        {

            // An empty part returns false from both checks.
            if (this.Elements.Count > 0 && this.Elements[0] is Member)
            {
                return true;
            }
            else return false;
        }

        public bool HasPlates()
        {

            if (this.Elements.Count > 0 && this.Elements[0] is Plate)
            {
                return true;
            }
            else return false;
        }
    }
}
