/*
 * Base view for the audio service test. It declares MyAudioServiceTestViewModel as its view model
 * type and gives typed access to it.
 */
using UnityEngine;
using UnityEngine.UI;
namespace MatchThree
{
    
    public class MyAudioServiceTestBase : uFrame.MVVM.ViewBase
    {
        
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(MyAudioServiceTestViewModel);
            }
        }
        
        public MyAudioServiceTestViewModel MyAudioServiceTest
        {
            get
            {
                // The explicit cast throws an InvalidCastException if a view model of another type
                // is bound.
                return ((MyAudioServiceTestViewModel)(this.ViewModelObject));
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
