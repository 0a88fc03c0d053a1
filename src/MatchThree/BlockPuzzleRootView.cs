/*
 * Binds the block-puzzle root view model to the HUD. The shown score counts up toward the total
 * score, the best score is kept in PlayerPrefs under "Best", and the round label, timer, category
 * name and state popups follow their properties. Arcade buttons load or continue a save through
 * BlockPuzzleService. Finishing a stage runs AnimNextStage: it stops the board, plays the level-up
 * banner, clears the board, waits until no tile is active, shows the next round's intro, then
 * resumes play and saves. At each game start a one-shot watcher plays the new-high-score banner
 * the first time the total passes the best score recorded at that start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UniRx;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

namespace MatchThree
{
    public class BlockPuzzleRootView : BlockPuzzleRootViewBase
    {

		public GameUIComponents UIComponents;

        public List <GameObject> GeneralPlayMode;
        public List<GameObject> TimeTrialPlayMode;
        public GameObject Win_Award;
        public List<CanvasGroup> Go123;
		public Button ArcadePlayBtn;
        public Button ArcadeConfirmYes;
        public Button ArcadeConfirmNo;

        public Button ClearBtn;

		public Text TxtTotalScore;

		public Text TxtBestScore;

		public Text TxtScoreProgress;

		public Image ImgScoreProgressFill;

		public GAui AnimLevelUp;

		public GAui AnimIntroLevel;

        public GAui AnimNewHighScore;

        public Text TxtIntroLevel;

        public Text TxtPlayBest;
        public Text TxtGameOverBest;
        public Text TxtGameOverScore;
        public Text TxtStatsBestScore;
        /// <summary>
        /// Score actually shown on screen; it lags behind TotalScore and is stepped toward it by
        /// TotalScoreChanged.
        /// </summary>
        private P<int> DisplayScore = new P<int>();
        /// <summary>
        /// The running count-up stream; it is disposed before a new one starts, so only one stream
        /// ever increments DisplayScore.
        /// </summary>
        private IDisposable ScoreTweenDisposable;
        /// <summary>
        /// Best score captured at game start. The TotalScore binding overwrites "Best" as the score
        /// rises, so the banner must compare against this earlier value.
        /// </summary>
        private int bestOnStart;

        [Inject]
        public BlockPuzzleService BlockPuzzleService { get; set; }

        public override void Update()
        {
            base.Update();
            // Pressing L publishes a lost GameEndEvent.
            if (Input.GetKeyDown(KeyCode.L))
            {
                var gameEvent = new GameEndEvent();
                gameEvent.Win = false;
                Publish(gameEvent);
            }
        }

        /// <summary>
        /// Formats as mm:ss using only the minutes component of the TimeSpan, so 3725 seconds (1 h
        /// 2 min 5 s) shows "02:05".
        /// </summary>
        private string SecondsToString(int seconds)
        {
            var timeSpan = TimeSpan.FromSeconds(seconds);
            return string.Format("{0}{1}{2}{3}", timeSpan.Minutes.ToString("D2"),  ":", timeSpan.Seconds.ToString("D2"),"");
        }

        public override void ResetOnGameStart()
        {
            base.ResetOnGameStart();
        }

        /// <summary>
        /// Counts DisplayScore up one point per tick. The tick spacing aims to take 2 seconds in
        /// total but is clamped to 20–40 ms. A difference of 10 gives 200 ms, clamped to 40, and
        /// finishes in 0.4 s. A difference of 50 gives 40 ms, or 2 s. A difference of 500 gives 4
        /// ms, clamped to 20, so it takes 10 s.
        /// </summary>
        public void TotalScoreChanged(int newScore)
        {
            if (ScoreTweenDisposable != null) ScoreTweenDisposable.Dispose();

            // A negative shown or new score skips the animation and jumps straight to the new
            // value.
            if (DisplayScore.Value < 0 || newScore < 0)
            {
                DisplayScore.Value = newScore;
                return;
            }

            var difference = newScore - DisplayScore.Value;

            var amountOfTimeTweenShouldTake = 2f; //Seconds

            var timePerPoint = Mathf.RoundToInt((1000f * amountOfTimeTweenShouldTake) / difference); // ms

            timePerPoint = Mathf.Clamp(timePerPoint, 20, 40);

            if (difference > 0)
            {
               ScoreTweenDisposable = Observable.Interval(TimeSpan.FromMilliseconds(timePerPoint)).Take(difference).Subscribe(
                    l =>
                    {
                        DisplayScore.Value++;
                    });
            }
            else
            {
                // A drop in score, or no change, is applied at once without counting.
                DisplayScore.Value = newScore;
            }
        }

        private IEnumerator DoScoreChanged(int newScore)
        {
            yield return null;
        }

        void ResetAnim()
        {
            AnimLevelUp.Reset();
            AnimLevelUp.gameObject.SetActive(false);
            AnimIntroLevel.Reset();
            AnimIntroLevel.gameObject.SetActive(false);
            AnimNewHighScore.Reset();
            AnimNewHighScore.gameObject.SetActive(false);
        }

		public override void Bind()
        {
            base.Bind();
		    TxtStatsBestScore.text = PlayerPrefs.GetInt("Best", 0).ToString("N0");
		    DisplayScore.Subscribe(value =>
            {
                TxtTotalScore.text = value.ToString("N0");
            });
            // On every game start, records the current best and arms a watcher for this game only;
            // its subscription is added to GameStartDisposables.
            BlockPuzzleRoot.GameRoot_Start.Subscribe(_ =>
            {
                bestOnStart = PlayerPrefs.GetInt("Best");
                // Take(1) makes the banner play at most once per game, the first time the total
                // exceeds the best recorded at start.
                BlockPuzzleRoot.TotalScoreProperty.Where(x => x > bestOnStart)
                    .Take(1)
                    .Subscribe(x =>
                    {
                        Observable.FromCoroutine(AnimShowNewHighScore).Subscribe();
                    }).AddTo(BlockPuzzleRoot.GameStartDisposables);

                ResetAnim();
            });
            BindProperty(BlockPuzzleRoot.LevelIdProperty, levelId =>
            {
				// LevelId is zero-based, so level 0 is shown as "ROUND 1".
				UIComponents.PlayTxtLevel.text = "ROUND " + (levelId + 1);
            },true);
            // When the next stage is signalled, runs the stage transition and publishes GB_Clear
            // again when it completes; the subscription lives in SceneDisposables.
            BlockPuzzleRoot.BP_NextStage.Subscribe(_ =>
            {
                Observable.FromCoroutine(AnimNextStage).Subscribe(_2 =>
                {
                    BlockPuzzleRoot.Board.GB_Clear.Publish();
                }).AddTo(MainMenuService.SceneDisposables);
            });
            // Shows the current DisplayScore, then starts counting toward the new score. If the
            // score beats the stored best, it writes the new best to PlayerPrefs at once and
            // updates both best-score labels.
            BindProperty(BlockPuzzleRoot.TotalScoreProperty, score =>
            {
                TxtTotalScore.text = DisplayScore.Value.ToString("N0");
                TotalScoreChanged(score);
                var best = PlayerPrefs.GetInt("Best", 0);
                if (score > best)
                {
                    best = score;
                    PlayerPrefs.SetInt("Best",best);
                }
                TxtPlayBest.text = best.ToString("N0");
                TxtStatsBestScore.text = best.ToString("N0");


            },true);
            BindProperty(BlockPuzzleRoot.ScoreProperty, ShowScoreProgress, true);
            // Resets the stored best to zero and updates both labels.
            ClearBtn.BindButtonToHandler(() =>
            {
                PlayerPrefs.SetInt("Best", 0);
                TxtPlayBest.text = 0.ToString("N0");
                TxtStatsBestScore.text = 0.ToString("N0");
            });
            ArcadeConfirmYes.BindButtonToHandler(() =>
            {
                BlockPuzzleService.ContinueGameSave(false);
            });
            ArcadeConfirmNo.BindButtonToHandler(() =>
            {
                BlockPuzzleService.ContinueGameSave(true);
            });
            // Loads the arcade save. If saved stats exist, the player is asked through the
            // ConfirmPlay popup; otherwise ContinueGameSave(true) is called directly.
            ArcadePlayBtn.BindButtonToHandler(() =>
            {
                BlockPuzzleService.ArcadeSave.Load();
                if (BlockPuzzleService.ArcadeSave.GameSaveStats != null)
                    PopupManager.Instance.ShowPopup(PopupEnum.ConfirmPlay).Subscribe();
                else
                {
                    BlockPuzzleService.ContinueGameSave(true);
                }
            });
            // Handles only Endless mode. A win only logs a message; a loss fills the game-over
            // best and score texts.
            this.OnEvent<GameEndEvent>().Where(data => BlockPuzzleRoot.PlayMode == GamePlayMode.Endless).Subscribe(
                data =>
                {
                    if (data.Win == true)
                    {
                        Debug.Log("There is nothing such game win");
                    }
                    else
                    {
                        TxtGameOverBest.text = PlayerPrefs.GetInt("Best", 0).ToString();
                        TxtGameOverScore.text = BlockPuzzleRoot.TotalScore.ToString();
                    }
                });
            // DistinctUntilChanged plays the warning sound once per new seconds value, for every
            // value of 10 or below.
            BlockPuzzleRoot.SecondsProperty.DistinctUntilChanged().Subscribe(
                seconds =>
                {
                    if (seconds <= 10)
                        MyAudioControllerService.Instance.Play(SoundEnum.TimeWarn);
                    UIComponents.PlayTxtTime.text = SecondsToString(seconds);
                });
            BindProperty(BlockPuzzleRoot.TimeProgressFillAmountProperty, fillAmount =>
            {
                UIComponents.PlayImgTimeProgressFill.fillAmount = fillAmount;
            },true);
            MatchThree.LevelManagerService.Instance.CurrentCategoryProperty.Subscribe(
                data =>
                {
                    if (data != null)
                        UIComponents.PlayTxtCategoryName.text = data.Descriptor.CategoryName;
                });
            // Play closes any popup, while Pause and GameOver each open their popup.
            BindProperty(BlockPuzzleRoot.StateProperty, state =>
            {
                if (state == GameState.Play)
                    PopupManager.Instance.ClosePopup();
                if (state == GameState.Pause)
                {
                    PopupManager.Instance.ShowPopup(PopupEnum.Pause).Subscribe();
                }
                if (state == GameState.GameOver)
                    PopupManager.Instance.ShowPopup(PopupEnum.GameOver).Subscribe();
            },true);
        }

        /// <summary>
        /// Does nothing until a level descriptor is set. For score 150 and target 600, it shows
        /// "150/600" with a fill of 0.25.
        /// </summary>
        private void ShowScoreProgress(int score)
        {
            if (BlockPuzzleRoot.LevelDescriptor != null)
            {
                var level = BlockPuzzleRoot.LevelDescriptor as BlockPuzzleLevel;

                var targetScore = level.TargetScore;

                TxtScoreProgress.text = score + "/" + targetScore;
                ImgScoreProgressFill.fillAmount = (score * 1f/ targetScore);
            }
        }
        /// <summary>
        /// Plays the banner in and waits, then plays it out and waits, so the coroutine completes
        /// only after both animations finish.
        /// </summary>
        private IEnumerator AnimShowNewHighScore()
        {
            AnimNewHighScore.Reset();
            AnimNewHighScore.gameObject.SetActive(true);
            AnimNewHighScore.MoveIn();
            while (AnimNewHighScore.IsAnimating())
            {
                yield return null;
            }
            AnimNewHighScore.MoveOut();
            while (AnimNewHighScore.IsAnimating())
            {
                yield return null;
            }
        }
        private IEnumerator AnimNextStage()
        {

            // Board play is halted for the whole transition and turned back on at the end.
            BlockPuzzleRoot.Board.IsPlaying = false;

			AnimLevelUp.Reset();
			AnimLevelUp.gameObject.SetActive(true);
			AnimLevelUp.MoveIn();
			while (AnimLevelUp.IsAnimating())
			{
				yield return null;
			}

			AnimLevelUp.MoveOut();
			while (AnimLevelUp.IsAnimating())
			{
				yield return null;
			}

            // After the banner, the board is cleared, and the intro waits until every tile has
            // gone inactive.
            BlockPuzzleRoot.Board.GB_Clear.Publish();

            while (((BlockPuzzleBoardViewModel) BlockPuzzleRoot.Board).Tiles.Any(x => x.Active))
            {
                yield return null;
            }

			yield return new WaitForSeconds(.5f);

			// LevelId is still the finished zero-based round here, so +2 shows the number of the
			// round that follows.
			TxtIntroLevel.text = "ROUND " + (BlockPuzzleRoot.LevelId + 2);

			AnimIntroLevel.Reset();
			AnimIntroLevel.gameObject.SetActive(true);
			AnimIntroLevel.MoveIn();
			while (AnimIntroLevel.IsAnimating())
			{
				yield return null;
			}

			AnimIntroLevel.MoveOut();
			while (AnimIntroLevel.IsAnimating())
			{
				yield return null;
			}
            BlockPuzzleRoot.Board.IsPlaying = true;
            // Saves the game once play is re-enabled.
            BlockPuzzleService.ContinueGameSave(false);
		}
        /// <summary>
        /// Hides every countdown element, waits one second, then shows each in turn one second
        /// apart. Each element fades out and grows to 5x over 0.75 s after a 0.25 s delay. Every
        /// step plays a tick sound except the last, which plays the game-start sound.
        /// </summary>
        private IEnumerator IEGo123()
        {
            foreach (var step in Go123)
            {
                step.gameObject.SetActive(false);
            }
            yield return new WaitForSeconds(1);

            for (int i = 0; i < Go123.Count; i++)
            {
                Go123[i].gameObject.SetActive(true);
                Go123[i].alpha = 1;
                Go123[i].transform.localScale = Vector3.one;
                Go123[i].DOFade(0, .75f).SetDelay(.25f);
                Go123[i].transform.DOScale(Vector3.one * 5, .75f).SetDelay(.25f);
                if (i < Go123.Count - 1)
                {
                    MyAudioControllerService.Instance.Play(SoundEnum.TimeTick);
                }
                else
                {
                    MyAudioControllerService.Instance.Play(SoundEnum.GameStart);
                }
                yield return new WaitForSeconds(1);
            }

            yield return null;
        }
    }
}
