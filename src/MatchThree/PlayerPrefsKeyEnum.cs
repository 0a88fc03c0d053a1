namespace MatchThree
{
    /// <summary>
    /// Only None is explicit, so ShowCharacter is 1 and nHints is 2.
    /// </summary>
    public enum PlayerPrefsKeyEnum
    {
        None = 0,
        ShowCharacter,
        nHints // number of hints
        
    }
}
