namespace MatchThree
{
    
    
    /// <summary>
    /// The MyServiceRoot represents a ViewModel that is bound to a View.
    /// </summary>
    public class MyServiceRootViewModelBase : uFrame.MVVM.ViewModel
    {
        /// <summary>
        /// Stays null until Bind runs, so ExecuteServiceRootTest must not be called before Bind.
        /// </summary>
        private uFrame.MVVM.Signal<ServiceRootTestCommand> _ServiceRootTest;
        public MyServiceRootViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// This is an automatically implemented command that will be bound to a view when constructed.
        /// </summary>
        public virtual uFrame.MVVM.Signal<ServiceRootTestCommand> ServiceRootTest
        {
            get
            {
                return _ServiceRootTest;
            }
            set
            {
                _ServiceRootTest = value;
            }
        }
        
        /// <summary>
        /// The signal is created here rather than in the constructor, so each Bind replaces the
        /// previous signal instance.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this.ServiceRootTest = new uFrame.MVVM.Signal<ServiceRootTestCommand>(this);
        }
        
        /// <summary>
        /// This is an automatically implemented command. When Executed it will publish a ServiceRootTestCommand to the event aggregator.
        /// </summary>
        public virtual void ExecuteServiceRootTest()
        {
            this.ServiceRootTest.OnNext(new ServiceRootTestCommand());
        }
        
        /// <summary>
        /// No state of its own is serialized; only the base view model's data is read and written.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
        }
        
        /// <summary>
        /// The command is registered with a void parameter type, so it is invoked with no argument.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("ServiceRootTest", this.ServiceRootTest) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
        }
    }
}
