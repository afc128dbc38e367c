/// <summary>
/// The kinds of battle.
/// </summary>
public enum DUType_
{
    Normal,
    PK,
    Explore_Normal,
    Explore_PK,
    Train,
    Shilian,
    FriendsLearn,
    GuildDu,
    Yuanzheng,
}
