/*
 * Command asking for the main menu, carrying the type of screen to show in ScreenType.
 * SubScreenController.Home publishes the partial subclass with MenuScreenViewModel as that type.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using uFrame.Kernel;
using UniRx;
using uFrame.MVVM.Bindings;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using MatchThree;
using uFrame.IOC;

namespace MatchThree
{
    public class RequestMainMenuScreenCommandBase  {
        
        private System.Type _ScreenType;
        
        public System.Type ScreenType {
            get {
                return _ScreenType;
            }
            set {
                _ScreenType = value;
            }
        }
    }
    
    public partial class RequestMainMenuScreenCommand : RequestMainMenuScreenCommandBase {
    }
}
