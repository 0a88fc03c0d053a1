/*
 * Searches a graph in which each PathItem lists the points reachable in one step from its own
 * point. FindPath grows every partial path by one step per round, breadth-first, until the target
 * appears. OilSpill repeats the same layered growth with no target and collects every reachable
 * point. Every point expanded must have an item in Items.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace MatchThree
{
    public class PathItem
    {
        public Point Point;

        /// <summary>
        /// Links are one-way: a two-way link needs each point listed in the other's item.
        /// </summary>
        public List<Point> Adjacents = new List<Point>();
    }

    public class PathTile
    {
        public Point Point;

        public int Mask;
    }

    public class PathFinding
    {
        public List<PathItem> Items;

        public PathFinding(List<PathItem> Items)
        {
            this.Items = Items;
        }

        PathItem GetItem(Point point)
        {
            // List.Find returns null when no item has this point.
            return Items.Find(x => x.Point == point);
        }

        /// <summary>
        /// Find the shortest path between two point
        /// </summary>
        /// <param name="From"> Start point </param>
        /// <param name="To"> End point </param>
        /// <returns></returns>
        public List<Point> FindPath(Point From, Point To)
        {
            if(From == To)
            {
                Debug.LogError("From and To is the same");
                return new List<Point>() { From};
            }

            List<Point> travel = new List<Point>();

            // Each inner list runs from From to a frontier point. After round k every path has k+1
            // points, so the first path to reach To is a shortest one by step count.
            List<List<Point>> road = new List<List<Point>>() { new List<Point>() { From } } ;

            travel.Add(From);

            bool hasRoad = false;

            do
            {
                hasRoad = false;

                List<List<Point>> newRoad = new List<List<Point>>();

                foreach(List<Point> r in road)
                {
                    // Get current item
                    PathItem item = GetItem(r.Last());

                    // travel along all Adjacents 
                    foreach (Point point in item.Adjacents)
                    {
                        // A point is marked visited when first reached, not when expanded, so no
                        // other path can claim it later. For example, with A-B, A-C, B-D, C-D
                        // starting at A, D is reached only through B.
                        if (!travel.Contains(point))
                        {
                            List<Point> path = r.ToList();

                            path.Add(point);

                            newRoad.Add(path);

                            travel.Add(point);

                            hasRoad = true;

                            if (point == To)
                                return path;
                        }
                    }
                }

                // Update new road
                road = newRoad;

            } while (hasRoad);

            // A round that reached no new point means To is unreachable.
            return null;
        }

        /// <summary>
        /// Find all reachable points
        /// </summary>
        /// <param name="From"></param>
        /// <returns></returns>
        public List<Point> OilSpill(Point From)
        {
            List<Point> spills = new List<Point>();

            spills.Add(From);

            List<Point> currentSpills = spills.ToList();

            bool hasSpill;

            do
            {
                List<Point> nextSpills = new List<Point>();

                // Get all adjacents
                foreach (Point spill in currentSpills)
                {
                    nextSpills.AddRange(GetItem(spill).Adjacents);
                }

                // Remove duplicated
                nextSpills = nextSpills.Distinct().ToList();

                // Remove already exists
                nextSpills.RemoveAll(x => spills.Contains(x));

                // Add to result
                spills.AddRange(nextSpills);

                // Update 
                currentSpills = nextSpills;

                // Check looping condition
                hasSpill = nextSpills.Count > 0;

            } while (hasSpill);

            // From comes first, then each ring of points in the order found.
            return spills;
        }
    }
}
