/*
 * Popup identifiers numbered explicitly from None at zero to Status at eleven, twelve values in
 * all.
 */
namespace MatchThree
{
    public enum PopupEnum
    {
        None = 0,
        HowToPlay = 1,
        About = 2,
        ConfirmPlay = 3,
        Pause = 4,
        Win = 5,
        GameOver = 6,
        RateUs = 7,
        Setting = 8,
        CategoryUnlock = 9,
        Stats = 10,
        Status = 11
    }
}
