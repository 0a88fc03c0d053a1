// Replacement for uFrame, written from this game's calls: components that wait for the kernel and talk through the event aggregator.
using System;
using System.Collections;
using UnityEngine;

namespace uFrame.Kernel
{
    public class uFrameComponent : MonoBehaviour
    {
        protected virtual IEnumerator Start()
        {
            while (!uFrameKernel.IsKernelLoaded) yield return null;
            KernelLoaded();
        }

        public virtual void KernelLoaded()
        {
        }

        public IObservable<TEvent> OnEvent<TEvent>()
        {
            return uFrameKernel.EventAggregator.GetEvent<TEvent>();
        }

        public void Publish<TEvent>(TEvent evt)
        {
            uFrameKernel.EventAggregator.Publish(evt);
        }
    }

    public class SystemServiceMonoBehavior : uFrameComponent
    {
        public virtual void Setup()
        {
        }
    }

    public class SystemLoader : MonoBehaviour
    {
        public uFrame.IOC.IUFrameContainer Container { get; set; }

        public virtual void Load()
        {
        }
    }
}
