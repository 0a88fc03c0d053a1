/*
 * On Setup it subscribes two handlers, one to game-end events and one to start-level commands.
 * Both handlers are empty here, so subclasses override them to react.
 */
using uFrame.Kernel;
using UniRx;
namespace MatchThree
{
    public class JewelsPopServiceBase : SystemServiceMonoBehavior
    {

        public JewelsPopServiceBase()
        {
        }
        public override void Setup()
        {
            // The base setup runs before the subscriptions are made.
            base.Setup();
            
            this.OnEvent<GameEndEvent>()
                .Subscribe(GameEndEventHandler);
            
            this.OnEvent<StartLevelCommand>()
                .Subscribe(StartLevelCommandHandler);
        }
        public virtual void GameEndEventHandler(GameEndEvent data) { }
        
        public virtual void StartLevelCommandHandler(StartLevelCommand data) { }
        
    }
}
