// Replacement for uFrame, written from this game's calls: scenes, their settings and the loaders the kernel runs for them.
using System;
using System.Collections;

namespace uFrame.Kernel
{
    public interface ISceneSettings
    {
    }

    public class Scene : uFrameComponent
    {
        public virtual string DefaultKernelScene
        {
            get { return null; }
        }

        public ISceneSettings _SettingsObject { get; set; }
    }

    internal interface ISceneLoader
    {
        Type SceneType { get; }
        IEnumerator Load(Scene scene, Action<float, string> progressDelegate);
    }

    public abstract class SceneLoader<T> : UnityEngine.MonoBehaviour, ISceneLoader where T : Scene
    {
        protected abstract IEnumerator LoadScene(T scene, Action<float, string> progressDelegate);

        protected abstract IEnumerator UnloadScene(T scene, Action<float, string> progressDelegate);

        Type ISceneLoader.SceneType
        {
            get { return typeof(T); }
        }

        IEnumerator ISceneLoader.Load(Scene scene, Action<float, string> progressDelegate)
        {
            return LoadScene((T)scene, progressDelegate);
        }
    }
}
