/*
 * During Setup, subscribes a handler to PlayExternalCategoryCommnad events. The handler is empty
 * and virtual, so what a command does is up to a derived service.
 */
namespace MatchThree
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using UniRx;
    using UnityEngine;
										
    
    public class LevelManagerServiceBase : SystemServiceMonoBehavior
    {
        public LevelManagerServiceBase() 
        {
        }
        
        public override void Setup()
        {
            // Base setup runs before the subscription is added.
            base.Setup();
            this.OnEvent<PlayExternalCategoryCommnad>().Subscribe(PlayExternalCategoryCommnadHandler);
        }

        /// <summary>
        /// Runs for each published command once Setup has subscribed it.
        /// </summary>
        public virtual void PlayExternalCategoryCommnadHandler(PlayExternalCategoryCommnad data)
        {
        }
    }
}
