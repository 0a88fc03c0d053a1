/*
 * Serializable data for one move: its type, item index, place point and nRotate.
 */
using UnityEngine;
using MatchThree;

[System.Serializable]
public class HexaBlockPuzzleMove
{
    public HexaSkillEnum MoveType;

    public int ItemIndex;

    public int PlacePoint;

    public int nRotate;
}
