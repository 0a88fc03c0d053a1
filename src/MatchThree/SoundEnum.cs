/*
 * Sound identifiers numbered from ButtonClick at zero; None comes last at fifteen, so it is not
 * the default value.
 */
namespace MatchThree
{
    public enum SoundEnum
    {
        ButtonClick = 0,
        PopupShow,
        PopupHide,
        ItemSelect,
        ItemMove,
        ItemMoveFail,
        GameClear,
        AddStar,
        TimeTick,
        GameStart,
        TimeWarn,
        ItemBurst,
        GameOver,
        ItemLevelUp,
        ComboFx,
        None
    }
}
