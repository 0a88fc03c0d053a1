/*
 * Base view for the social test. It declares MySocialTestViewModel as its view model type and
 * gives typed access to it.
 */
using UnityEngine;
using UnityEngine.UI;
namespace MatchThree
{
    
    public class MySocialTestViewBase : uFrame.MVVM.ViewBase
    {
        
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(MySocialTestViewModel);
            }
        }
        
        public MySocialTestViewModel MySocialTest
        {
            get
            {
                // The explicit cast throws an InvalidCastException if a view model of another type
                // is bound.
                return ((MySocialTestViewModel)(this.ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        
        public override void Bind()
        {
            base.Bind();
        }
    }
}
