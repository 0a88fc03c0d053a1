/*
 * Empty command type that inherits all its behavior from uFrame's ViewModelCommand.
 */
namespace MatchThree
{
    public class ServiceRootTestCommand : uFrame.MVVM.ViewModelCommand
    {

        public ServiceRootTestCommand()
        {
            
        }
    }
}
