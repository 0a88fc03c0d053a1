/// <summary>
/// Two hex layouts and four slot kinds, Normal at zero as default.
/// </summary>
[System.Serializable]
public enum HexaType
{
    Horizonal,
    Vertical
}

public enum HexaBlockPuzzleSlotType
{
    Normal, None, Bomb, Lock
}
