/*
 * Abstract base for analysis elements, holding the identifiers, material, analysis class and type,
 * and the owning ModelPart. Subclasses such as Member add geometry and must report whether the
 * element is vertical.
 */
using System;
using Tekla.Structures.Analysis;

namespace TS_ANALYSIS_LINK_PLUGIN.ValueObject
{
    public abstract class Element
    {
        private int id;
        private int analysisId;
        private Material material;
        private AnalysisPartAnalysisProperties.AnalysisClassEnum analysisClass;
        private int modelID;//Elements's Tekla Structures model id
        private string modelGUID; //Elements's Tekla Structures model GUID

        protected Element()
        {
        }

        /// <summary>
        /// ID is what AnalysisDesignModel.GetElementById compares; it is kept separately from
        /// AnalysisID and ModelID.
        /// </summary>
        public int ID
        {
            get { return this.id; }

            set { this.id = value; }
        }

        public int AnalysisID
        {
            get { return this.analysisId; }

            set { this.analysisId = value; }
        }

        public Material Material
        {
            get { return this.material; }

            set { this.material = value; }
        }

        public AnalysisPartAnalysisProperties.AnalysisClassEnum AnalysisClass
        {
            get { return this.analysisClass; }

            set { this.analysisClass = value; }
        }

        public AnalysisPart.AnalysisTypeEnum AnalysisType { get; set; }

        public int ModelID
        {
            get { return this.modelID; }

            set { this.modelID = value; }
        }

        public string ModelGUID
        {
            get { return this.modelGUID; }

            set { this.modelGUID = value; }
        }

        public int Progress { get; set; }

        /// <summary>
        /// Set by ModelPart.AddElement. Member.BetaAngle reads its Tag, so this is null for an
        /// element that was never added to a part.
        /// </summary>
        public ModelPart ModelPart { get; set; }
        
        /// <summary>
        ///Return true if the the element is vertical
        /// </summary>
         public abstract bool IsVertical { get;}
    }
}
