/*
 * Abstract base for ad providers: subclasses implement loading and display and call the virtual
 * hooks, which track readiness and screen state.
 */
using UnityEngine;

public abstract class IAdsTemplate
{
	internal bool IsLoaded;
	internal bool IsOnSreen;

	public  abstract void Init();
	public  abstract void ShowInterstitial();
	public  abstract void LoadInterstitial();
	public  abstract void StartBanner();
	public  abstract void ShowBanner();
	public  abstract void HideBanner();
	public  abstract void RefreshBanner();

	public virtual void OnInterstisialsLoaded()
	{
		IsLoaded = true;
	}

	public virtual void OnInterstisialsOpen()
	{
		IsLoaded = false;
		IsOnSreen = true;
		// Freezing time pauses time-scaled gameplay while the ad is open; only the close hook
		// restores it to 1.
		Time.timeScale = 0;
	}

	public virtual void OnInterstisialsClose()
	{
		IsOnSreen = false;
		Time.timeScale = 1;
	}
}
