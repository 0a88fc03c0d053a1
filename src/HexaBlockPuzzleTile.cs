/*
 * Serializable record pairing a HexaPoint with a slot type and an integer value; the two-argument
 * constructor sets the slot to Normal.
 */
using UnityEngine;

/// <summary>
/// Represent a point and its value
/// </summary>
[System.Serializable]
public class HexaBlockPuzzleTile
{
    public HexaPoint Point;
    public HexaBlockPuzzleSlotType SlotType;
    public int Value;

    public HexaBlockPuzzleTile() { }

    public HexaBlockPuzzleTile(HexaPoint point, int value)
    {
        this.Point = point;
        this.Value = value;
        this.SlotType = HexaBlockPuzzleSlotType.Normal;
    }

    /// <summary>
    /// Copies slot type and value directly and takes Point through CloneHexa rather than assigning
    /// this.Point.
    /// </summary>
    public HexaBlockPuzzleTile Clone()
    {
        HexaBlockPuzzleTile output = new HexaBlockPuzzleTile();

        output.Point = this.Point.CloneHexa();
        output.SlotType = this.SlotType;
        output.Value = this.Value;
        return output;
    }
}
