/// <summary>
/// Four slot kinds for the block puzzle; Normal is zero, the default.
/// </summary>
public enum BlockPuzzleSlotType
{
    Normal, None, Bomb, Lock
}
