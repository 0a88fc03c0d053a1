using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace MatchThree
{
    /// <summary>
    /// Fills the category unlock popup with what a locked category still needs and shows it.
    /// </summary>
    public class UnlockPopupController : MonoBehaviour
    {
        public static UnlockPopupController Instance;

        /// <summary>
        /// Shown for a category opened by stars.
        /// </summary>
        public GameObject StarCondition;

        public Text TxtStarsNeeded;

        public Text TxtTotalStars;

        /// <summary>
        /// Shown for a category opened by finishing the one before it.
        /// </summary>
        public GameObject PreviousCondition;

        public Text TxtPreviousCategory;

        void Awake()
        {
            Instance = this;
        }

        public void ShowPopup(int starsNeeded, int totalStars)
        {
            StarCondition.SetActive(true);
            PreviousCondition.SetActive(false);
            TxtStarsNeeded.text = starsNeeded.ToString();
            TxtTotalStars.text = totalStars.ToString();
            PopupManager.Instance.ShowPopup(PopupEnum.CategoryUnlock).Subscribe();
        }

        public void ShowPopup(string previousCategoryName)
        {
            StarCondition.SetActive(false);
            PreviousCondition.SetActive(true);
            TxtPreviousCategory.text = previousCategoryName;
            PopupManager.Instance.ShowPopup(PopupEnum.CategoryUnlock).Subscribe();
        }
    }
}
