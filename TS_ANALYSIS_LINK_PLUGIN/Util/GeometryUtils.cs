/*
 * Compares Tekla points, point lists and vectors within one fixed tolerance. It also measures the
 * straight-line distance between two Node value objects, after wrapping their X, Y, Z in Tekla
 * points.
 */
using System;
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;
using TS_ANALYSIS_LINK_PLUGIN.ValueObject;

namespace TS_ANALYSIS_LINK_PLUGIN.Util
{
    public static class GeometryUtils
    {
        /// <summary>
        /// One tolerance with two uses. It is a distance bound for points and, in
        /// AreVectorParallel, an angle bound, so changing it moves both.
        /// </summary>
        private const double EPSILON = 0.0001;

        public static bool ArePointsEquals(Point p1, Point p2)
        {
            return Distance.PointToPoint(p1, p2) < EPSILON;
        }

        /// <summary>
        /// Matches points regardless of order. Each point of list1 removes the first point within
        /// EPSILON from a copy of list2, and the lists count as equal when that copy ends empty.
        /// For list1 {A, A} and list2 {A, B}, the first A removes A, the second A finds nothing,
        /// and B stays, so the result is false. Working on copies leaves the callers' lists
        /// untouched.
        /// </summary>
        public static bool ArePointsListsEqual(List<Point> list1, List<Point> list2)
        {
            List<Point> auxList1 = new List<Point>(list1);
            List<Point> auxList2 = new List<Point>(list2);

            if (auxList1.Count != auxList2.Count)
            {
                return false;
            }

            // eliminiamo man mano le corrispondenze
            for (int i = 0; i < auxList1.Count; i++)
            {
                for (int j = 0; j < auxList2.Count; j++)
                {
                    if (ArePointsEquals(auxList1[i], auxList2[j]))
                    {
                        auxList2.RemoveAt(j);
                        break;
                    }
                }
            }

            return auxList2.Count == 0;
        }

        /// <summary>
        /// Only a near-zero angle counts, so vectors that point opposite ways do not count as
        /// parallel.
        /// </summary>
        public static bool AreVectorParallel(Vector v1, Vector v2)
        {
            return v1.GetAngleBetween(v2) < EPSILON;
        }

        public static double GetNodesDistance(Node node1, Node node2)
        {
            Point p1 = new Point(node1.X, node1.Y, node1.Z);
            Point p2 = new Point(node2.X, node2.Y, node2.Z);
            return Distance.PointToPoint(p1, p2);
        }
    }
}
