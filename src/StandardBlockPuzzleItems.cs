/*
 * Hands the serialized item list to BlockPuzzleLevel.StandardItems on Awake.
 */
using System.Collections.Generic;
using MatchThree;
using UnityEngine;

public class StandardBlockPuzzleItems : MonoBehaviour
{
    public List<BlockPuzzleItem> Items;
    
    private void Awake()
    {
        BlockPuzzleLevel.StandardItems = Items;
    }
}
