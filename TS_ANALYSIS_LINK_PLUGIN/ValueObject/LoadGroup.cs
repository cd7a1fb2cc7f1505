/*
 * Value object for an analysis load group, holding an ID, a name, a Tekla load group type and an
 * optional AnalysisLoadGroup. Equality and hashing use only type and name, so groups with
 * different IDs or Tekla objects still match when those two agree.
 */
using System;
using Tekla.Structures.Analysis;
using Tekla.Structures.Model;

namespace TS_ANALYSIS_LINK_PLUGIN.ValueObject
{
    public class LoadGroup
    {
        private int id = 0;
        private string name;
        private Tekla.Structures.Model.LoadGroup.LoadGroupType type;
        private AnalysisLoadGroup teklaLoadGroup = null;

        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        public Tekla.Structures.Model.LoadGroup.LoadGroupType Type
        {
            get { return type; }
            set { type = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public AnalysisLoadGroup TeklaLoadGroup
        {
            get { return teklaLoadGroup; }
            set { teklaLoadGroup = value; }
        }

        /// <summary>
        /// ID and TeklaLoadGroup are ignored, and a null argument is unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(obj == null)
            {
                return false;
            }

            LoadGroup other = (LoadGroup)obj;
            if ((this.Type != other.Type) ||
                    (this.Name != other.Name))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Built from the same two fields as Equals, so equal groups hash alike. A null name
        /// contributes 0.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Type.GetHashCode() ^ (this.Name == null ? 0 : this.Name.GetHashCode());
        }
    }
}
