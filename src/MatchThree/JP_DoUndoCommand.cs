using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM.Bindings;
using DG.Tweening;


namespace MatchThree
{
    
    
    /// <summary>
    /// Generated from: JP_DoUndoCommand
    /// </summary>
    public class JP_DoUndoCommand : uFrame.MVVM.ViewModelCommand
    {
    }
}
