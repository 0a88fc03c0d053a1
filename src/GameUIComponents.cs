/*
 * Holds references to the UI elements of the game screens, with no logic of its own. The play
 * panel has text for category, level, moves and best moves. The timed mode adds a time label, a
 * progress fill and its own three star objects. The win panel has level and move texts plus three
 * animated stars. The game-over panel shows level, moves and target moves. Other code must assign
 * every reference it reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameUIComponents : MonoBehaviour
{
    public GameObject _NormalPlay;

    /// <summary>
    /// Game Play UI
    /// </summary>
    public Text PlayTxtCategoryName;
    public Text PlayTxtLevel;
    public Text PlayTxtLevel2;
    public Text PlayTxtMoves;
    public Text PlayTxtBestMoves;

    /// <summary>
    /// Other Game Mode
    /// </summary>
    public GameObject _TimePlay;
    public Text PlayTxtTime;
    public Image PlayImgTimeProgressFill;
    public GameObject PlayImgStarOn1; public GameObject PlayImgStarOn2; public GameObject PlayImgStarOn3;
    public GameObject PlayTimeImgStarOn1; public GameObject PlayTimeImgStarOn2; public GameObject PlayTimeImgStarOn3;
    

    /// <summary>
    /// Win Panel UI
    /// </summary>
    public Text WinTxtLevel;
    public Text WinTxtMoves;
    public Text WinTxtBestMoves;

    public GAui WinAnimStarOn1;
    public GAui WinAnimStarOn2;
    public GAui WinAnimStarOn3;
    /// <summary>
    ///  GameOver Panel UI
    /// </summary>
    public Text GameOverTxtLevel;
    public Text GameOverTxtMoves;
    public Text GameOverTxtTargetMoves;
}
