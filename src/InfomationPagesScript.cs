/*
 * Shows a paged help panel with Previous and Next buttons and a page counter such as "1 of 3".
 * Pages come from the Contents strings, shown in one Text, or, if Contents is empty, from the
 * Items objects, with one object active at a time. The CurrentPage setter does all the refresh
 * work. Start wires both buttons to step the page by one, then sets page 0. An optional toggle
 * saves a "do not show again" flag in PlayerPrefs under PlayerPrefKey.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class InfomationPagesScript : MonoBehaviour
{

    public string PlayerPrefKey;
    public List<string> Contents;
    public List<GameObject> Items;

    public TextMeshProUGUI PageNumber;
    public Text Content;

    public Toggle DoNotShowAgainBtn;
    public Button BtnNext;
    public Button BtnPre;

    private int _currentPage;

    private int CurrentPage
    {
        get { return _currentPage; }
        set {

            // Contents takes priority whenever it has entries, so Items is used only when Contents
            // is empty.
            if (Contents.Count > 0)
            {
                _currentPage = Mathf.Clamp(value, 0, Contents.Count);
                if (Contents.Count > 0)
                {
                    // For three pages, page 0 hides Previous and shows Next, and page 2 hides
                    // Next.
                    BtnNext.gameObject.SetActive(_currentPage < Contents.Count - 1);
                    BtnPre.gameObject.SetActive(_currentPage > 0);

                    PageNumber.text = (_currentPage + 1) + " of " + Contents.Count;

                    Content.text = Contents[_currentPage];
                }
            }
            else if (Items.Count > 0)
            {
                _currentPage = Mathf.Clamp(value, 0, Items.Count);
                if (Items.Count > 0)
                {
                    BtnNext.gameObject.SetActive(_currentPage < Items.Count - 1);
                    BtnPre.gameObject.SetActive(_currentPage > 0);

                    PageNumber.text = (_currentPage + 1) + " of " + Items.Count;

                    for (int i = 0; i < Items.Count; i++)
                    {
                        Items[i].SetActive(i == value);
                    }
                }
            }


        }
    }

    void Start()
    {
        // The toggle is optional; without it nothing is read or saved under PlayerPrefKey.
        if(DoNotShowAgainBtn != null)
        {
            DoNotShowAgainBtn.isOn = PlayerPrefsX.GetBool(PlayerPrefKey, false);
            DoNotShowAgainBtn.onValueChanged.AddListener(DoNotShowAgainChanged);
        }

        BtnPre.onClick.AddListener(() => CurrentPage -= 1);
        BtnNext.onClick.AddListener(() => CurrentPage += 1);

        CurrentPage = 0;
    }

    private void DoNotShowAgainChanged(bool value)
    {
        PlayerPrefsX.SetBool(PlayerPrefKey, value);
    }
}
