/*
 * Serializable holder for an ordered list of integer points, which starts empty rather than null.
 */
namespace MatchThree
{
    using System;
    using UniRx;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.Serialization;
    using System.Collections.Generic;
    using UnityEngine;
	
	[Serializable]
	public class DotConnectPath
	{
		public List<int> Points  = new List<int>();
	}
}
