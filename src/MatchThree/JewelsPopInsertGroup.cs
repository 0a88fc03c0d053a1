/*
 * A serializable list of insert points. Clone builds a new group that copies each point's position
 * through Point.Clone, along with its Color and AddColumn values.
 */
using System.Collections.Generic;

namespace MatchThree
{
    [System.Serializable]
    public class JewelsPopInsertGroup
    {
        public List<JewelsPopInsertPoint> Points = new List<JewelsPopInsertPoint>();

        public JewelsPopInsertGroup Clone()
        {
            var newInsertGroup = new JewelsPopInsertGroup();
            foreach (var point in Points)
            {
                newInsertGroup.Points.Add(new JewelsPopInsertPoint { Point = point.Point.Clone(), Color = point.Color, AddColumn = point.AddColumn});
            }

            return newInsertGroup;
        }
    }
}
