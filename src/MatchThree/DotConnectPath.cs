namespace MatchThree
{
    using System;
    using UniRx;
    using uFrame.Attributes;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.ECS;
    using uFrame.Collections;
    using uFrame.Json;
    using uFrame.MVVM;
    using uFrame.MVVM.Collections;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.Serialization;
    using System.Collections.Generic;
    using UnityEngine;
	
	/// <summary>
	/// Serializable so Unity can store path points with the level data.
	/// </summary>
	[Serializable]
	public class DotConnectPath
	{
		/// <summary>
		/// Holds the path's points as integers, in list order.
		/// </summary>
		public List<int> Points  = new List<int>();
	}
}
