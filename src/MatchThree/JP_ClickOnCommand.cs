/*
 * Command object carrying a Point argument, set by the caller and read by whichever handler
 * receives the command.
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
    /// Generated from: JP_ClickOnCommand
    /// </summary>
    public class JP_ClickOnCommand : uFrame.MVVM.ViewModelCommand
    {
        
        private Point _Argument;

        /// <summary>
        /// A plain get/set over _Argument with no validation; it stays at its default value until
        /// assigned.
        /// </summary>
        public Point Argument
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
