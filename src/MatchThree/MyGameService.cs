/*
 * Game service whose connect, disconnect, leaderboard and score calls only publish a
 * ScreenDebugLog message naming the call; nothing else is contacted in this code.
 */
namespace MatchThree
{
    using UnityEngine;

	public class MyGameService : MyGameServiceBase
	{
        public static MyGameService Instance;

        private const string LeaderboardName = "leaderboard_best_scores";

        bool _showLeaderBoardOnConnected;

        public override void Setup()
        {
            base.Setup();
        }

        public void Connect()
        {
            Publish(new ScreenDebugLog { Message = "Connect"});
        }

        public void Disconnect()
        {
            Publish(new ScreenDebugLog { Message = "Disconnect" });
        }

        public void ShowLeaderBoard()
        {
            Publish(new ScreenDebugLog { Message = "ShowLeaderBoard" });
        }

        public void SubmitScore(int score)
        {
            // The message carries the score, for example "Submit score 1200".
            Publish(new ScreenDebugLog {
                Message = "Submit score " + score
            });
        }

        private void OnPlayerConnected()
        {
            Publish(new ScreenDebugLog { Message = "OnPlayerConnected" });
        }

        private void Awake()
        {
            // Static access through Instance works only after this object's Awake has run.
            Instance = this;
        }
	}
}
