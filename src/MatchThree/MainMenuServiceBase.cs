/*
 * Service base whose Setup subscribes RequestMainMenuScreenCommand and BackScreenCommand events to
 * two virtual handlers that do nothing here. Subclasses override the handlers. An overriding Setup
 * must call base.Setup, or the subscriptions never exist.
 */
namespace MatchThree
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using UniRx;
    using UnityEngine;
    
    
    public class MainMenuServiceBase : SystemServiceMonoBehavior
    {
        public MainMenuServiceBase() 
        {
        }
        
        public override void Setup()
        {
            base.Setup();
            this.OnEvent<RequestMainMenuScreenCommand>().Subscribe(RequestMainMenuScreenCommandHandler);
            this.OnEvent<BackScreenCommand>().Subscribe(BackScreenCommandHandler);
        }

        public virtual void RequestMainMenuScreenCommandHandler(RequestMainMenuScreenCommand data)
        {
        }

        public virtual void BackScreenCommandHandler(BackScreenCommand data)
        {
        }
    }
}
