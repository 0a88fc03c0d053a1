/*
 * Provides a test screen for social sharing. Only the ShareUltilities button gets a handler. It
 * takes a screenshot and, once the texture arrives, publishes a debug-log event and a share
 * request that carries a fixed caption, a fixed message and the screenshot.
 */
namespace MatchThree
{
    using UnityEngine;
    using System;
    using UnityEngine.UI;
    using uFrame.MVVM.Services;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using UniRx;
    using uFrame.IOC;

    public class MySocialTestView : MySocialTestViewBase
    {
        
        public UnityEngine.UI.Button LoginFacebook;
        
        public UnityEngine.UI.Button LogoutFacebook;
        
        public UnityEngine.UI.Button ShareFacebook;
        
        public UnityEngine.UI.Button ShareTwitter;
        
        public UnityEngine.UI.Button ShareUltilities;

        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
            this.BindButtonToHandler(ShareUltilities, (() => {
                // The events are published inside the subscription, so they wait for each texture
                // the screenshot observable emits.
                MySocialService.TakeScreenShot().Subscribe(screenShotTexture => {
                    Publish(new ScreenDebugLog { Message = "Capture Screenshot and share" });
                    Publish(new UltilitiesShareRequest
                    {
                        Caption = "This is caption",
                        Message = "This is message",
                        Texture = screenShotTexture
                    });
                });
            }));
        }
    }
}
