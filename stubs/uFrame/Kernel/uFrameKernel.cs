// Replacement for uFrame, written from this game's calls: the kernel that loads the systems, sets up the services and loads the scenes.
using System.Collections;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;
using UnityEngine;

namespace uFrame.Kernel
{
    public class uFrameKernel : MonoBehaviour
    {
        private static UFrameContainer _container = new UFrameContainer();

        public static bool IsKernelLoaded { get; private set; }

        public static IUFrameContainer Container
        {
            get { return _container; }
        }

        public static IEventAggregator EventAggregator { get; private set; } = new EventAggregator();

        private void Awake()
        {
            IsKernelLoaded = false;
            _container = new UFrameContainer();
            EventAggregator = new EventAggregator();
            MVVMKernelExtensions.PendingViewModels.Clear();
        }

        private IEnumerator Start()
        {
            Boot();
            yield return null;
            MVVMKernelExtensions.InitializePending(_container);
        }

        private void Boot()
        {
            _container.RegisterInstance(typeof(IUFrameContainer), _container);
            _container.RegisterInstance(typeof(IEventAggregator), EventAggregator);

            foreach (var loader in GetComponentsInChildren<SystemLoader>())
            {
                _container.Inject(loader);
                loader.Container = _container;
                loader.Load();
            }

            var services = GetComponentsInChildren<SystemServiceMonoBehavior>();
            foreach (var service in services)
            {
                for (var type = service.GetType(); type != typeof(SystemServiceMonoBehavior); type = type.BaseType)
                {
                    _container.RegisterInstance(type, service);
                }
            }
            _container.InjectAll();
            foreach (Controller controller in _container.ResolveAll(typeof(Controller)))
            {
                controller.Setup();
            }
            foreach (var service in services)
            {
                service.Setup();
            }

            var loaders = GetComponentsInChildren<ISceneLoader>();
            foreach (var scene in EngineLoop.RootObjects.ToArray().SelectMany(root => root.GetComponentsInChildren<Scene>()))
            {
                foreach (var sceneLoader in loaders.Where(l => l.SceneType.IsInstanceOfType(scene)))
                {
                    // This stub runs each scene loader's routine to its end inside one call and
                    // ignores every progress report, unlike uFrame, which runs scene loading as a
                    // coroutine over frames and passes its progress on.
                    var routine = sceneLoader.Load(scene, (progress, message) => { });
                    while (routine.MoveNext())
                    {
                    }
                }
            }

            IsKernelLoaded = true;
            EventAggregator.Publish(new KernelLoadedEvent());
        }
    }
}
