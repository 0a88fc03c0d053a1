/*
 * Defines a service base that subscribes two virtual handlers during Setup, one to
 * LeaderBoardSaveDataRequest events and one to ShowLeaderBoardCommand events. The handler bodies
 * are empty, so derived services supply the behaviour by overriding them. The file also declares
 * both event classes; the show command's base writes itself as an empty JSON object.
 */
using System;
using DG.Tweening;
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
    /// Base class for LeaderBoardService'
    ///</summary>
    public class LeaderBoardServiceBase : SystemServiceMonoBehavior
    {
        public LeaderBoardServiceBase()
        {
        }
    
        public override void Setup()
        {
            base.Setup();
            // The subscriptions are made only here, so the handlers receive no events until Setup
            // has run.
            OnEvent<LeaderBoardSaveDataRequest>().Subscribe(LeaderBoardSaveDataRequestHandler);
            OnEvent<ShowLeaderBoardCommand>().Subscribe(ShowLeaderBoardCommandHandler);
        }
    
         public virtual void LeaderBoardSaveDataRequestHandler(LeaderBoardSaveDataRequest data)
        {
        }
    
         public virtual void ShowLeaderBoardCommandHandler(ShowLeaderBoardCommand data)
        {
        }
    }
}
#pragma warning restore 
#pragma warning disable  
namespace MatchThree
{
    /// <summary>
    /// Base class for ShowLeaderBoardCommand 
    /// </summary>
    public class ShowLeaderBoardCommandBase
    {
        /// <summary>
        /// Serialize
        /// </summary>
        /// <returns>json</returns>
        public virtual string Serialize()
        {
            // The command carries no fields, so an empty JSON object is all it writes.
            uFrame.Serialization.JSONClass objectData = new JSONClass();
            return objectData.ToString();
        }
        
        public virtual void Deserialize(string json)
        {
            uFrame.Serialization.JSONNode item = JSON.Parse(json);
        }
    }
}
#pragma warning restore 
#pragma warning disable  
namespace MatchThree
{
    
    
    public class LeaderBoardSaveDataRequest : LeaderBoardSaveDataRequestBase
    {
    }
}
#pragma warning restore 
#pragma warning disable  
namespace MatchThree
{
    
    
    public class ShowLeaderBoardCommand : ShowLeaderBoardCommandBase
    {
    }
}
#pragma warning restore 
