/*
 * A single popup panel whose show and hide animations run as coroutines started by PopupManager.
 * DoAnimIn and DoAnimOut fade PopupManager's shared Intersitial overlay in or out, play the
 * panel's own GAui and sound, and keep Busy true until the root animation stops. PopupManager
 * polls Busy to order popup transitions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UniRx;
using DG.Tweening;
namespace MatchThree
{
  public class PopupItem : MonoBehaviour
  {
    public PopupEnum Popup;
    public Button Close;
    public SoundEnum SoundIn = SoundEnum.PopupShow;
    public SoundEnum SoundOut = SoundEnum.PopupHide;
    /// <summary>
    /// Child animations: all are enabled on show, moved in only if active, and reset and disabled
    /// after hiding.
    /// </summary>
    public List<GAui> Anims = new List<GAui>();

    /// <summary>
    /// Taken from this GameObject in Awake, so a GAui component must sit beside this one.
    /// </summary>
    private GAui _myGAui;
    public bool Busy;

    void Awake()
    {
      _myGAui = GetComponent<GAui>();
      if (Close != null)
      {
        // Closes whichever popup PopupManager records as current.
        Close.onClick.AddListener(() =>
        {
          PopupManager.Instance.ClosePopup();

        });
      }
    }

    public void Reset()
    {

    }


    public IEnumerator DoAnimIn()
    {
      PopupManager.Instance.Intersitial.gameObject.SetActive(true);
      // Killing without completing drops the OnComplete of a running fade-out, so the overlay is
      // not deactivated mid-show.
      PopupManager.Instance.Intersitial.DOKill(false);
      PopupManager.Instance.Intersitial.alpha = 0.0f;
      PopupManager.Instance.Intersitial.blocksRaycasts = true;
      PopupManager.Instance.Intersitial.DOFade(0.5f, 1f);


      Busy = true;
      gameObject.SetActive(true);
      _myGAui.Reset();
      _myGAui.MoveIn();
      // Recorded so a later ShowPopup or ClosePopup finds this item to hide.
      PopupManager.Instance.CurrentPopup = Popup;
      MyAudioControllerService.Instance.Play(SoundIn);

      foreach (var anim in Anims)
      {
        if (anim.enabled == false) anim.enabled = true;
      }
      foreach (var anim in Anims)
      {
        if (anim.gameObject.activeInHierarchy)
          anim.MoveIn();
      }

      // Only the root GAui is waited on, checked every 0.05 seconds.
      while (_myGAui.IsAnimating())
      {
        yield return new WaitForSeconds(0.05f);
      }

      Busy = false;
    }

    public IEnumerator DoAnimOut()
    {
      PopupManager.Instance.Intersitial.DOKill(false);
      // Input passes through at once, while the fade takes one second.
      PopupManager.Instance.Intersitial.blocksRaycasts = false;
      PopupManager.Instance.Intersitial.DOFade(0f, 1f).OnComplete(() =>
      {
        PopupManager.Instance.Intersitial.gameObject.SetActive(false);
      });
      Busy = true;
      _myGAui.MoveOut();
      MyAudioControllerService.Instance.Play(SoundOut);


      while (_myGAui.IsAnimating())
      {
        yield return new WaitForSeconds(0.05f);
      }

      foreach (var anim in Anims)
      {
        anim.Reset();
        anim.enabled = false;
      }

      gameObject.SetActive(false);
      Busy = false;

    }
  }
}
