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
    /// Base class for AdsManagerService'
    ///</summary>
    public class AdsManagerServiceBase : SystemServiceMonoBehavior
    {
        public AdsManagerServiceBase()
        {
        }
    
        /// <summary>
        /// Adds nothing to the base setup, so this service starts as a plain
        /// SystemServiceMonoBehavior does.
        /// </summary>
        public override void Setup()
        {
            base.Setup();
        }
    }
}
#pragma warning restore 
