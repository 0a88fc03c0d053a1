/*
 * Command carrying an int; JewelsPopItemControllerBase.JP_ItemBurstHandler forwards its Argument
 * and the sending item view model to JP_ItemBurst.
 */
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
    /// Generated from: JP_ItemBurstCommand
    /// </summary>
    public class JP_ItemBurstCommand : uFrame.MVVM.ViewModelCommand
    {
        
        private int _Argument;

        /// <summary>
        /// No range check: any int, including zero when unset, is forwarded as given.
        /// </summary>
        public int Argument
        {
            get
            {
                return this._Argument;
            }
            set
            {
                this._Argument = value;
            }
        }
    }
}
