/*
 * Command carrying a JewelsPopArcadeSave; JewelsPopRootControllerBase.JP_ContinueHandler passes
 * its Argument, together with the sender, to JP_Continue.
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
    /// Generated from: JP_ContinueCommand
    /// </summary>
    public class JP_ContinueCommand : uFrame.MVVM.ViewModelCommand
    {
        
        private JewelsPopArcadeSave _Argument;

        /// <summary>
        /// Unchecked accessor over _Argument, so if nothing was set, a null save reaches
        /// JP_Continue unchanged.
        /// </summary>
        public JewelsPopArcadeSave Argument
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
