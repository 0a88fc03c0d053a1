/*
 * View for an item slot that, on binding, stores its own Unity transform on the HexaItemSlot view
 * model.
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
    /// Generated from: HexaItemSlotView
    /// </summary>
    public class HexaItemSlotView : HexaItemSlotViewBase
    {
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        
        public override void Bind()
        {
            // The base bindings run first, then the transform is assigned, so the view model holds
            // this object's transform once Bind returns.
            base.Bind();
            // Always bind UI transforms to the base transform
            this.HexaItemSlot.Transform = this.transform;
        }
    }
}
