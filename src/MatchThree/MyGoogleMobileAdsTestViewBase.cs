/*
 * Base view for the mobile ads test. It declares MyGoogleMobileAdsTestViewModel as its view model
 * type and gives typed access to it.
 */
using UnityEngine;
using UnityEngine.UI;
namespace MatchThree
{
    
    public class MyGoogleMobileAdsTestViewBase : uFrame.MVVM.ViewBase
    {
        
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(MyGoogleMobileAdsTestViewModel);
            }
        }
        
        public MyGoogleMobileAdsTestViewModel MyGoogleMobileAdsTest
        {
            get
            {
                // The explicit cast throws an InvalidCastException if a view model of another type
                // is bound.
                return ((MyGoogleMobileAdsTestViewModel)(this.ViewModelObject));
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
