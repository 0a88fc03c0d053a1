/*
 * Shows a toast for each ToastBroadcastEvent. The toast text appears fully opaque, then fades out
 * and hides itself.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using uFrame.MVVM.Services;
using uFrame.MVVM;
using UniRx;
using uFrame.IOC;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
namespace MatchThree
{
    public class MyServiceRootView : MyServiceRootViewBase
    {
        
        public UnityEngine.UI.Text TxtToast;

        [Inject]
        public MyAudioControllerService MyAudioControllerService { get; set; }

        public override void Bind()
        {
            base.Bind();
            this.OnEvent<ToastBroadcastEvent>().Subscribe(data =>
            {
                // Kills any running fade so a new toast restarts cleanly instead of finishing the
                // old fade.
                TxtToast.DOKill();
                TxtToast.gameObject.SetActive(true);
                TxtToast.color = new Color(TxtToast.color.r, TxtToast.color.g, TxtToast.color.b, 1f);
                TxtToast.text = data.Message;
                // Opaque for 0.75 s, then fades over 1 s, so about 1.75 s in all.
                TxtToast.DOFade(0, 1f).SetDelay(0.75f).OnComplete(() =>
                {
                    TxtToast.gameObject.SetActive(false);
                });
            });
        }
    }
}
