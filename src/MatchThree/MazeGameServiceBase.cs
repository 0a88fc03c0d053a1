/*
 * Base for the maze game service, a system service whose Setup only runs the base setup.
 */
using System;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.Services;
using UnityEngine;
using UnityEngine.EventSystems;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;

namespace MatchThree 
{
    public class MazeGameServiceBase : SystemServiceMonoBehavior
    {
        public override void Setup()
        {
            base.Setup();
        }
        
    }
}
