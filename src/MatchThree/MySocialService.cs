/*
 * Social service that passes share requests to the base handler and offers TakeScreenShot. That
 * observable captures the whole screen into a new texture at the end of the current frame, emits
 * it once and completes.
 */
namespace MatchThree
{
    using UnityEngine;
	using System.Collections.Generic;
	using UniRx;
	using System;
	using System.Collections;

	public class MySocialService : MySocialServiceBase
	{
        public static MySocialService Instance;

        public override void UltilitiesShareRequestHandler(UltilitiesShareRequest data)
        {
            base.UltilitiesShareRequestHandler(data);
        }

        private static IEnumerator DoCapture(IObserver<Texture2D> observer, CancellationToken cancellationToken)
        {
            // Wait until the end of the frame to grab the screen
            // Otherwise you capture a blank screen
            yield return new WaitForEndOfFrame();

            // The texture matches the screen size so ReadPixels copies the full frame; RGB24 keeps
            // no alpha channel, and mipmaps are enabled.
            Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
            texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            // Apply uploads the read pixels to the GPU copy; without it, rendering the texture
            // would not show the captured image.
            texture.Apply();

            observer.OnNext(texture);
            observer.OnCompleted();
        }

        public static IObservable<Texture2D> TakeScreenShot()
        {
            // Each subscription runs its own coroutine and produces a separate Texture2D; nothing
            // here destroys it, so the subscriber owns it.
            return Observable.FromCoroutine<Texture2D>((observer, cancellationToken) => DoCapture(observer, cancellationToken));
        }

        private void Awake()
        {
            Instance = this;
        }
    }
}
