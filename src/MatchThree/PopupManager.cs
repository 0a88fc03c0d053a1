/*
 * Keeps the list of PopupItem panels and sequences their show and hide coroutines as UniRx
 * observables. CurrentPopup names the one panel shown, PopupEnum.None meaning none; each item's
 * Busy flag is polled so one transition waits for the previous to finish. The Intersitial overlay
 * is shared with PopupItem, which fades it, while IEWait uses it as an invisible input blocker.
 * Returned observables are cold: nothing runs until a caller subscribes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UniRx;
using System;
using System.Linq;
using UnityEngine.UI;
using uFrame.Kernel;
using DG.Tweening;
using SQLite4Unity3d;

namespace MatchThree
{
	public class PopupManager : uFrameComponent
  {
    /// <summary>
    /// Set in Awake and again in Start; PopupItem and the button scripts reach the manager through
    /// it.
    /// </summary>
    public static PopupManager Instance;
    public static CompositeDisposable Disposables = new CompositeDisposable();

    public PopupEnum CurrentPopup;
    public GameObject PopupUI;
    public CanvasGroup Intersitial;
    public Transform PopupContainer;
    public List<PopupItem> Popups;


    void Awake()
    {
      Instance = this;
    }

    public bool Busy
    {
      get
      {
        // True while any panel is mid-animation.
        return Popups.Any(x => x.Busy);
      }
    }

    public IObservable<Unit> ShowPopup(PopupEnum popupEnum, float delay = 0)
    {
      Disposables.Clear();
      if (popupEnum != PopupEnum.None)
      {

        if (CurrentPopup != PopupEnum.None)
        {
          var CurrentPopupItem = Popups.Find(x => x.Popup == CurrentPopup);
          var popupItem = Popups.Find(x => x.Popup == popupEnum);
          // Sequence: wait until no panel is busy, wait the delay, hide the current panel, wait
          // again, then show the requested one.
          return Observable.FromCoroutine(WaitForIdle)
            .SelectMany(() => IEWait(delay))
            .SelectMany(CurrentPopupItem.DoAnimOut)
            .SelectMany(WaitForIdle)
            .SelectMany(popupItem.DoAnimIn);
        }
        else
        {
          var popupItem = Popups.Find(x => x.Popup == popupEnum);

          if (popupItem != null)
          {
            return Observable.FromCoroutine(WaitForIdle)
            .SelectMany(() => IEWait(delay))
            .SelectMany(popupItem.DoAnimIn);
          }
        }
      }
      else
      {
        // Passing None just hides the current popup.
        ClosePopup();
      }


      // Reached for None or an unknown popup: completes after one frame.
      return Observable.FromCoroutine(DoNothing);
    }

    public IObservable<Unit> ShowPopups(PopupEnum popup1, PopupEnum popup2,
      float popup1WaitIn = 0, float popup1WaitOut = 0)
    {

      Disposables.Clear();
      // With popup1 A, popup2 B, waits 2 and 0.5: hide current, show A, hold 2 seconds, hide A,
      // pause 0.5 seconds, show B.
      return Observable.FromCoroutine(IEClosePopup)
        .SelectMany(Popups.Find(x => x.Popup == popup1).DoAnimIn)
        .SelectMany(() => IEWait(popup1WaitIn))
        .SelectMany(Popups.Find(x => x.Popup == popup1).DoAnimOut)
        .SelectMany(() => IEWait(popup1WaitOut))
        .SelectMany(Popups.Find(x => x.Popup == popup2).DoAnimIn);
    }

    public IObservable<Unit> DoClosePopup()
    {
      ClosePopup();
      return Observable.FromCoroutine(WaitForIdle);
    }

    IEnumerator IEClosePopup()
    {
      ClosePopup();
      while (Popups.Count(x => x.Busy) > 0)
      {
        yield return null;
      }
    }

    IEnumerator IEWait(float second)
    {
      Intersitial.gameObject.SetActive(true);
      // Active but transparent, the overlay blocks clicks during the wait without showing.
      Intersitial.alpha = 0;
      Intersitial.blocksRaycasts = true;

      yield return new WaitForSeconds(second);
      Intersitial.gameObject.SetActive(false);
      yield return null;
    }

    IEnumerator WaitForIdle()
    {
      while (Popups.Count(x => x.Busy) > 0)
      {
        yield return null;
      }
    }

    IEnumerator DoNothing()
    {
      yield return null;
    }

    public void ClosePopup()
    {
      // Fire-and-forget: CurrentPopup becomes None immediately, before the hide animation ends.
      var CurrentPopupItem = Popups.Find(x => x.Popup == CurrentPopup);

      if (CurrentPopupItem != null)
      {
        Observable.FromCoroutine(CurrentPopupItem.DoAnimOut).Subscribe();
      }
      CurrentPopup = PopupEnum.None;
    }

    // Use this for initialization
    protected override IEnumerator Start()
    {
      Instance = this;
      Intersitial.gameObject.SetActive(false);
      PopupUI.gameObject.SetActive(true);
      Popups = new List<PopupItem>();
      // Passing true includes inactive children.
      var pops = PopupContainer.GetComponentsInChildren<PopupItem>(true);
      foreach (var pop in pops)
      {
        Popups.Add(pop);
        // Activating each panel lets its Awake run, wiring its GAui and close button; they are
        // hidden again after 500 ms.
        pop.gameObject.SetActive(true);
      }

      Observable.Timer(TimeSpan.FromMilliseconds(500)).Subscribe(_ =>
      {
        foreach (var pop in Popups)
        {
          pop.gameObject.SetActive(false);
        }


      });
      return base.Start();
    }
  }
}
