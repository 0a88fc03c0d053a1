/*
 * Base view for the game service test. It declares MyGameServiceTestViewModel as its view model
 * type and gives typed access to it.
 */
using UnityEngine;
using UnityEngine.UI;
namespace MatchThree
{
    
    public class MyGameServiceTestViewBase : uFrame.MVVM.ViewBase
    {
        
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(MyGameServiceTestViewModel);
            }
        }
        
        public MyGameServiceTestViewModel MyGameServiceTest
        {
            get
            {
                // The explicit cast throws an InvalidCastException if a view model of another type
                // is bound.
                return ((MyGameServiceTestViewModel)(this.ViewModelObject));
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
