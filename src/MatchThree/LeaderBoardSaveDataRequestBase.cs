/*
 * Turns a leaderboard save request into JSON text and back. Serialize returns the text of an empty
 * JSON object. Deserialize parses its input without reading any field from it. Both are virtual,
 * so a derived class can add its own data to each.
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
    /// <summary>
    /// Base class for LeaderBoardSaveDataRequest 
    /// </summary>
    public class LeaderBoardSaveDataRequestBase
    {
        /// <summary>
        /// Serialize
        /// </summary>
        /// <returns>json</returns>
        public virtual string Serialize()
        {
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
