public enum AdvancedPoolItemType
{
    Text, Image, Particle, Anim
}

/// <summary>
/// Values are implicit ordinals, so inserting one shifts the numbers of every member after it.
/// </summary>
public enum AdvancedPoolItemDespawnType
{
    Time,
    AnimOut,
    Destroy,
    None
}
