/*
 * Defines base and concrete types for three scenes, ServiceTestScene, IntroScene and
 * MainMenuScene, each paired with a loader and an empty settings class. Every scene base names the
 * same kernel scene and exposes a typed Settings view over the shared _SettingsObject field. Every
 * loader's load and unload coroutines end at once, so loading adds no work of its own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
#pragma warning disable  
namespace MatchThree
{
    public class ServiceTestSceneBase : Scene
    {
        public override string DefaultKernelScene
        {
            get { return "DefaultProjectKernelScene"; }
        }
        
        public virtual ServiceTestSceneSettings Settings
        {
            // The as cast gives null rather than throwing when the stored settings object is unset
            // or of another type.
            get { return _SettingsObject as ServiceTestSceneSettings; }
            // Any ServiceTestSceneSettings, null included, goes into the untyped field that the
            // getter casts back.
            set { _SettingsObject = value; }
        }
    }
    
    public class ServiceTestSceneLoaderBase : SceneLoader<ServiceTestScene>
    {
    
        protected override IEnumerator LoadScene(ServiceTestScene scene, Action<float, string> progressDelegate)
        {
            // Yields nothing, so the coroutine finishes on its first step and progressDelegate is
            // never called.
            yield break;
        }
    
        protected override IEnumerator UnloadScene(ServiceTestScene scene, Action<float, string> progressDelegate)
        {
            yield break;
        }
    }
}
#pragma warning restore 
#pragma warning disable  
namespace MatchThree
{
    public class IntroSceneBase : Scene
    {
        public override string DefaultKernelScene
        {
            get { return "DefaultProjectKernelScene"; }
        }
        
        public virtual IntroSceneSettings Settings
        {
            // Reads as null when the stored object is not IntroSceneSettings.
            get { return _SettingsObject as IntroSceneSettings; }
            set { _SettingsObject = value; }
        }
    }
    
    public class IntroSceneLoaderBase : SceneLoader<IntroScene>
    {
    
        protected override IEnumerator LoadScene(IntroScene scene, Action<float, string> progressDelegate)
        {
            // Ends immediately, in the same way as the ServiceTestScene loader.
            yield break;
        }
    
        protected override IEnumerator UnloadScene(IntroScene scene, Action<float, string> progressDelegate)
        {
            yield break;
        }
    }
}
#pragma warning restore 
#pragma warning disable  
namespace MatchThree
{
    public class MainMenuSceneBase : Scene
    {
        public override string DefaultKernelScene
        {
            get { return "DefaultProjectKernelScene"; }
        }
        
        public virtual MainMenuSceneSettings Settings
        {
            // Uses the same cast pattern, so a missing or mismatched settings object reads as
            // null.
            get { return _SettingsObject as MainMenuSceneSettings; }
            set { _SettingsObject = value; }
        }
    }
    
    public class MainMenuSceneLoaderBase : SceneLoader<MainMenuScene>
    {
    
        protected override IEnumerator LoadScene(MainMenuScene scene, Action<float, string> progressDelegate)
        {
            // Completes at once with no progress reported.
            yield break;
        }
    
        protected override IEnumerator UnloadScene(MainMenuScene scene, Action<float, string> progressDelegate)
        {
            yield break;
        }
    }
    
}
#pragma warning restore 
#pragma warning disable  
namespace MatchThree
{
    /// <summary>
    /// Custom class for IntroScene
    /// </summary>
    public class IntroScene : IntroSceneBase
    {
    }
}
#pragma warning restore
#pragma warning disable  
namespace MatchThree
{
    /// <summary>
    /// Custom class for MainMenuScene
    /// </summary>
    public class MainMenuScene : MainMenuSceneBase
    {
    }
}
#pragma warning restore
#pragma warning disable  
namespace MatchThree
{
    /// <summary>
    /// Custom class for ServiceTestScene
    /// </summary>
    public class ServiceTestScene : ServiceTestSceneBase
    {
    }
}
#pragma warning restore
#pragma warning disable  
namespace MatchThree
{
    /// <summary>
    /// The settings classes add no members; each gives the matching scene's Settings property a
    /// distinct type to cast to.
    /// </summary>
    public class IntroSceneSettings : ISceneSettings
    {
    }
    
    public class MainMenuSceneSettings : ISceneSettings
    {
    }
    
    public class ServiceTestSceneSettings : ISceneSettings
    {
    }
}
#pragma warning restore
