/*
 * Value object for a plate element. It holds an ordered outline of nodes, a list of opening
 * outlines, a thickness, a depth position that starts at MIDDLE, and external id strings.
 * IsVertical classifies the plate from its first three nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Analysis;
using Tekla.Structures.Geometry3d;
using static Tekla.Structures.Model.Position;
using Tekla.Structures.Model;

namespace TS_ANALYSIS_LINK_PLUGIN.ValueObject
{
    public class Plate : Element
    {
        private List<Node> nodes = new List<Node>();
        private List<List<Node>> openings = new List<List<Node>>();
        private Thickness thickness;
        private DepthEnum depthPosition = DepthEnum.MIDDLE;


        public List<Node> Nodes
        {
            get { return nodes;  }
            set { nodes = value; }
        }
        public Thickness Thickness
        {
            get { return thickness; }
            set { thickness = value; }
        }

        public DepthEnum DepthPosition
        {
            get { return depthPosition; }
            set { depthPosition = value; }
        }

        public List<List<Node>> Openings
        {
            get { return openings; }
            set { openings = value; }
        }

        /// <summary>
        /// Takes the Z part of the cross product of (n1 - n0) and (n2 - n0), which is twice the
        /// area of that triangle seen from above; under 1E-03 the plate counts as vertical. For
        /// (0,0,0), (1,0,0), (0,0,1) it is 0, so true. For (0,0,0), (1,0,0), (0,1,0) it is 1, so
        /// false. Collinear first nodes also give 0, and fewer than three nodes give false.
        /// </summary>
        public override bool IsVertical
        {
            get
            {
                if (nodes.Count < 3)
                {
                    return false;
                }

                double[] x = new double[3];
                double[] y = new double[3];
                double[] z = new double[3];
                x[0] = nodes[0].X;
                y[0] = nodes[0].Y;
                z[0] = nodes[0].Z;
                x[1] = nodes[1].X;
                y[1] = nodes[1].Y;
                z[1] = nodes[1].Z;
                x[2] = nodes[2].X;
                y[2] = nodes[2].Y;
                z[2] = nodes[2].Z;

                double normalZ = Math.Abs((x[1] - x[0]) * (y[2] - y[0]) - (y[1] - y[0]) * (x[2] - x[0]));
                if (normalZ < 1E-03)
                {
                    return true;
                }

                return false;
            }
        }

        public string ExternalGuid { get; set; }
        public string ExternalId { get; set; }
    }
}
