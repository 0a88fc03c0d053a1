/*
 * Handles the service root view model. Initialization only forwards to the base. The
 * ServiceRootTest handler runs the base handler first, then writes to the Unity console whether
 * the uFrame kernel has loaded.
 */
using uFrame.Kernel;
using UnityEngine;


namespace MatchThree
{
    public class MyServiceRootController : MyServiceRootControllerBase
    {


        public MyServiceRootController()
        {
            
        }

        public override void InitializeMyServiceRoot(MyServiceRootViewModel viewModel)
        {
            base.InitializeMyServiceRoot(viewModel);
        }

        public override void ServiceRootTest(MyServiceRootViewModel viewModel)
        {
            base.ServiceRootTest(viewModel);
            // To execute when the ServiceRootTest command is invoked
            Debug.Log(uFrameKernel.IsKernelLoaded);
        }
    }
}
