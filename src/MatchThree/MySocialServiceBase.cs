/*
 * Base for the social service. In Setup it subscribes to UltilitiesShareRequest events and passes
 * each one to an overridable handler, which does nothing here.
 */
using System;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Serialization;
#pragma warning disable  
namespace MatchThree
{
    ///<summary>
    /// Base class for MySocialService'
    ///</summary>
    public class MySocialServiceBase : SystemServiceMonoBehavior
    {
        public MySocialServiceBase()
        {
        }
    
        public override void Setup()
        {
            base.Setup();
            OnEvent<UltilitiesShareRequest>().Subscribe(UltilitiesShareRequestHandler);
        }
    
         /// <summary>
         /// Override this to act on each share request; the base subscription in Setup calls it.
         /// </summary>
         public virtual void UltilitiesShareRequestHandler(UltilitiesShareRequest data)
        {
        }
    }
}
#pragma warning restore 
