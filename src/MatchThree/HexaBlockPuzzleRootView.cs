/*
 * Drives the game's root screen from the root view model and keeps the player's coin total in
 * PlayerPrefs. After binding, it reacts to view model properties and commands: a pulsing hint
 * prompt, a score label that counts up, win and game-over popups, and a status line for the chosen
 * skill. The coin total is read once when the view model is set up and written back on every
 * change after that. Three public methods serve as button handlers for starting or resuming
 * endless play.
 */
namespace MatchThree
{
	using System;
	using System.Linq;
	using UnityEngine;
	using uFrame.IOC;
	using uFrame.Kernel;
	using uFrame.MVVM;
	using uFrame.MVVM.Bindings;
	using uFrame.MVVM.Services;
	using UniRx;
	using UnityEngine.UI;
	using DG.Tweening;
	


	public class HexaBlockPuzzleRootView : HexaBlockPuzzleRootViewBase {
        public Text TxtStatus;

        public Text TxtGameOverScore;
        public Text TxtGameOverCoin;
        public Text TxtGameOverBest;
        public GameObject GameOverNewBest;


        public Text TxtUseHint;
        public Transform ButtonHint;

        public GameObject BtnCategory;
        public GameObject BtnPlayNextLevel;
        public Text TxtCongratulation;

        private IDisposable _scoreTweenDisposable;
        public Text TxtScore;
        private readonly P<int> _displayScoreProperty = new P<int>();

        [Inject]
        public HexaBlockPuzzleService HexaBlockPuzzleService { get; set; }


        /// <summary>
        /// This model will be activated when you bind object
        /// </summary>
        /// <param name="model"></param>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var vm = model as HexaBlockPuzzleRootViewModel;
            // The coin total starts at 500 when no "Coin" key exists yet. The subscription below
            // then saves every later change, so the view model and PlayerPrefs stay in step.
            vm.Coin = PlayerPrefs.GetInt("Coin", 500);
            vm.CoinProperty.Subscribe(coin =>
            {
                PlayerPrefs.SetInt("Coin", coin);
            });
            vm.BestScore = PlayerPrefs.GetInt("Best", 0);
        }
        
        /// <summary>
        /// This is where you should bind all your observables
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            HexaBlockPuzzleRoot.ShouldUseHintProperty.Subscribe(value =>
            {
                // Any running scale and fade loops are killed and the scale is reset first.
                // Without this, toggling the flag again would stack a second infinite loop on top
                // of the old one.
                ButtonHint.DOKill();
                ButtonHint.localScale = Vector3.one;
                TxtUseHint.DOKill();
                TxtUseHint.gameObject.SetActive(value);
                if (value)
                {
                   
                    // Alpha is restored to 1 before the fade starts, because a killed fade can
                    // leave the text half transparent.
                    TxtUseHint.color = new Color(TxtUseHint.color.r, TxtUseHint.color.g, TxtUseHint.color.b,1);
                    ButtonHint.DOScale(new Vector3(1.2f, 1.2f), 0.3f).SetLoops(-1, LoopType.Yoyo);
                    TxtUseHint.DOFade(0.5f, 0.35f).SetLoops(-1, LoopType.Yoyo);
                }
            });
            _displayScoreProperty.Subscribe(score => { TxtScore.text = score.ToString(); });
            // At game start the label jumps straight to the current score. This makes later tweens
            // count only newly earned points.
            HexaBlockPuzzleRoot.GameRoot_Start.Subscribe(_ => { _displayScoreProperty.Value = HexaBlockPuzzleRoot.Score; });
            HexaBlockPuzzleRoot.HB_TweenScore.Subscribe((data) =>
            {
                // The label climbs by 1 per tick until it reaches the real score. The tick is 1500
                // ms divided by the gap, held between 20 and 40 ms. A gap of 100 gives 15, raised
                // to 20 ms, so about 2 s. A gap of 50 gives 30 ms. A gap of 10 gives 150, cut to
                // 40 ms.
                var diff = HexaBlockPuzzleRoot.Score - _displayScoreProperty.Value;
                var delay = Mathf.Clamp(Mathf.RoundToInt(1500f / diff), 20, 40);
               
                // The previous counter is disposed so that two counters never add to the label at
                // once. The new gap is measured from the value already shown.
                if (_scoreTweenDisposable != null)
                {
                    _scoreTweenDisposable.Dispose();
                }
                _scoreTweenDisposable = Observable.Interval(TimeSpan.FromMilliseconds(delay)).Take(diff).Subscribe(l =>
                {
                    _displayScoreProperty.Value += 1;

                });
            });
            HexaBlockPuzzleRoot.GameRoot_GameEnd.Subscribe((data) =>
            {
                var result = data.Argument;
                if (result.Win)
                {
                    // Exactly one of the two buttons is shown: next level when one exists,
                    // otherwise the category button.
                    BtnPlayNextLevel.SetActive(LevelManagerService.Instance
                        .CurrentLevelSystem.NextLevel != null);
                    BtnCategory.SetActive(LevelManagerService.Instance
                        .CurrentLevelSystem.NextLevel == null);
                    TxtCongratulation.text =
                        $"You finished <color=yellow>{LevelManagerService.Instance.GetCategoryProgress()}</color> of Regular Pack";
                    MyAudioControllerService.Instance.Play(SoundEnum.GameClear);
                    PopupManager.Instance
                        .ShowPopup(PopupEnum.Win, 0.25f)
                        .Subscribe(_ => { })
                        .AddTo(MainMenuService.SceneDisposables)
                        .AddTo(PopupManager.Disposables);
                }
                else
                {
                    TxtGameOverScore.text = data.Argument.Score.ToString();
                    TxtGameOverBest.text = data.Argument.Best.ToString();
                    TxtGameOverCoin.text = HexaBlockPuzzleRoot.Coin.ToString();
                    GameOverNewBest.SetActive(data.Argument.IsNewRecord);

                    PopupManager.Instance.ShowPopups(PopupEnum.Status, PopupEnum.GameOver, 0.5f, 0.2f)
                        .Subscribe(_ =>
                        {
                            var currentCoin = HexaBlockPuzzleRoot.Coin;
                            var newCoin = PlayerPrefs.GetInt("Coin");
                            // The coin label counts from the view model's coin total to the saved
                            // total at 50 coins per second, so a gain of 100 takes 2 s.
                            var dt = (newCoin - currentCoin) * 1f / 50f;
                            DOTween.To(() => currentCoin, x => TxtGameOverCoin.text = x.ToString("N0"),
                                newCoin, dt);
                            TxtGameOverCoin.text = PlayerPrefs.GetInt("Coin").ToString();
                        })
                        .AddTo(MainMenuService.SceneDisposables)
                        .AddTo(PopupManager.Disposables);
                }

            });

            // The status line is shown only while the Trash skill is chosen. Any other skill, or
            // no skill, hides it.
            HexaBlockPuzzleRoot.ChoosingSkillProperty.Subscribe(skill =>
            {
                if (skill != null)
                {
                    if (skill.SkillType == HexaSkillEnum.Trash)
                    {
                        TxtStatus.gameObject.SetActive(true);
                        TxtStatus.text = "Choose a block to destroy";
                    }
                    else
                    {
                        TxtStatus.gameObject.SetActive(false);
                    }
                }
                else
                {
                    TxtStatus.gameObject.SetActive(false);
                }
            });

        }


        #region Collection Builders

        /// <summary>
        /// The arcade save is reloaded before the check. With no saved stats the game starts at
        /// once with true. Otherwise the ConfirmPlay popup asks first.
        /// </summary>
        public void BtnEndlessPlay()
        {
            HexaBlockPuzzleService.ArcadeSave.Load();
            if (HexaBlockPuzzleService.ArcadeSave.GameSaveStats == null)
            {
                HexaBlockPuzzleService.ContinueGameSave(true);
            }
            else
            {
                //popup
                PopupManager.Instance.ShowPopup(PopupEnum.ConfirmPlay, 0f).Subscribe();

            }
        }

        /// <summary>
        /// Passes false, unlike the no-save path in BtnEndlessPlay.
        /// </summary>
        public void BtnContinueYes()
        {
            HexaBlockPuzzleService.ContinueGameSave(false);
        }

        /// <summary>
        /// Passes true, the same call BtnEndlessPlay makes when no saved stats exist.
        /// </summary>
        public void BtnContinueNo()
        {
            HexaBlockPuzzleService.ContinueGameSave(true);
        }

       #endregion


    }
}
