/*
 * Drives one category tile in the level-select menu. A tap plays a short scale pulse and only then
 * sends the category's select command. Bindings keep the tile's visibility, progress text and
 * fill, lock icons, name and description in step with the view-model. The name, star-condition and
 * description labels take only the first descriptor value emitted, so a later descriptor change
 * does not update them.
 */
using System;
using UniRx;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;



namespace MatchThree
{
    using DG.Tweening;
    
    public partial class CategoryView : CategoryViewBase
    {
        public UnityEngine.UI.Text TxtCategoryName;

        public UnityEngine.UI.Text TxtCategoryDesciption;

        public UnityEngine.UI.Text TxtProgress;

        public UnityEngine.UI.Image ImgProgressFill;

        public GameObject Lock;

        public GameObject Unlock;

        private UnityEngine.UI.Button _thisButton;

        public GameObject PreviousLock;

        public GameObject StarLock;

        public UnityEngine.UI.Text TxtStarUnlockNeeded;

        /// <summary>
        /// When false, the lock and unlock icons, name, star-condition and description bindings are
        /// skipped. Visibility, progress and the select button are bound either way.
        /// </summary>
        public bool BindUI = true;
    }

    public partial class CategoryView  
    {
        
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            
        }
        
        public override void Bind()
        {
            base.Bind();
            _thisButton = GetComponent<UnityEngine.UI.Button>();
            this.BindButtonToHandler(_thisButton, () =>
            {
                // Scales to 1.05 over 0.075 s and yoyos back, which is two loops and 0.15 s in
                // all. CategorySelect is executed only in OnComplete, after the pulse has
                // finished.
                this.transform.DOScale(new Vector3(1.05f, 1.05f), 0.075f).SetLoops(2, LoopType.Yoyo).OnComplete(() => {
                    Category.ExecuteCategorySelect();
                });
            });

            this.BindProperty(Category.ActiveProperty, active =>
            {
                this.gameObject.SetActive(active);
            }, true);

            this.BindProperty(
            Category.ProgressProperty, progress =>
            {
                // Nothing is written until a descriptor is present, because the total is taken
                // from its level list.
                if(Category.Descriptor != null)
                {
                    // In three-star mode each level counts three times toward the total. For
                    // example, 10 levels give a denominator of 30, so progress 12 shows "12/30"
                    // and a fill of 0.4.
                    int FillMultiplier = LevelManagerService.Instance.StarMode == StarMode.ThreeStar ? 3 : 1;
                    TxtProgress.text = string.Concat(progress.ToString(), "/",Category.Descriptor.Levels.Count * FillMultiplier);

                    if (ImgProgressFill != null)
                    {
                        // Multiplying by 1.0f forces float division. With integer division, 12
                        // over 30 would give a fill of 0.
                        ImgProgressFill.fillAmount = (progress * 1.0f) / (Category.Descriptor.Levels.Count * FillMultiplier);
                    }
                }


            }, true
            );

            if (BindUI)
            {
                this.BindProperty(Category.IsUnlockedProperty, isUnlocked => { Lock.SetActive(!isUnlocked); Unlock.SetActive(isUnlocked); }, true);

                // Take(1) keeps only the first descriptor value, so these labels are set once per
                // Bind.
                Category.DescriptorProperty.Take(1).Subscribe(
                     descriptor =>
                     {
                         TxtCategoryName.text = descriptor.CategoryName;


                         if (descriptor.UnlockCondition == CategoryUnlockCondition.Stars) {  // display number of stars needed
                             TxtStarUnlockNeeded.text = descriptor.nStarCondition.ToString();
                             StarLock.gameObject.SetActive(true);
                             PreviousLock.gameObject.SetActive(false);
                         }
                         else {
                             // Any condition other than Stars shows the previous-level lock
                             // instead of the star lock.
                             StarLock.gameObject.SetActive(false);
                             PreviousLock.gameObject.SetActive(true);
                         }

                         if (TxtCategoryDesciption != null)
                             TxtCategoryDesciption.text = descriptor.CategoryDescription;
                     }
                );
            }
        }
    }
    
    
}
