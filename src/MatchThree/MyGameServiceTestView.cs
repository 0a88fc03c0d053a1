/*
 * Provides a test screen for the game service. Bind connects the buttons to login, logout, the
 * leaderboard and score submission on MyGameService.Instance. Each button calls the service once
 * per click.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.Services;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UniRx;
using uFrame.IOC;
namespace MatchThree
{
    public class MyGameServiceTestView : MyGameServiceTestViewBase
    {
        
        public UnityEngine.UI.Button Login;
        
        public UnityEngine.UI.Button Logout;
        
        public UnityEngine.UI.Button ShowLeaderboard;
        
        public UnityEngine.UI.Button SubmitScore;
        
        /// <summary>
        /// Holds the text the SubmitScore button parses as the score.
        /// </summary>
        public UnityEngine.UI.InputField ScoreInput;

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
            this.BindButtonToHandler(Login, () =>
            {
                // Connects to the game service.
                MyGameService.Instance.Connect();
            });
            this.BindButtonToHandler(Logout, () =>
            {
                // Disconnects from the game service.
                MyGameService.Instance.Disconnect();
            });
            this.BindButtonToHandler(ShowLeaderboard, () =>
            {
                MyGameService.Instance.ShowLeaderBoard();
            });
            this.BindButtonToHandler(SubmitScore, () =>
            {
                // Only a whole number within the int range is submitted; other text is reported on
                // the log.
                int score;
                if (int.TryParse(ScoreInput.text, out score))
                    MyGameService.Instance.SubmitScore(score);
                else
                    OnScreenDebugLog.AddLog("Score is not a whole number: " + ScoreInput.text);
            });
        }
    }
}
