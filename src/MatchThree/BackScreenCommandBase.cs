using UnityEngine;
using System.Runtime.CompilerServices;
using uFrame.Kernel;
using UniRx;
using uFrame.MVVM.Bindings;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using MatchThree;
using uFrame.IOC;

namespace MatchThree
{
    /// <summary>
    /// An empty base: a BackScreenCommand carries no argument from it.
    /// </summary>
    public class BackScreenCommandBase  {
    }
    
    public partial class BackScreenCommand : BackScreenCommandBase {
    }
}
