// Replacement for uFrame, written from this game's calls: the view that fetches its view model when the kernel is loaded, then binds to it.
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using UnityEngine;
using UnityEngine.UI;

namespace uFrame.MVVM
{
    public abstract class ViewBase : uFrameComponent
    {
        private static readonly Dictionary<Type, Type> ViewTypes = new Dictionary<Type, Type>();

        private object _stateOwner;
        private List<IDisposable> _bindings = new List<IDisposable>();
        private bool _isBound;
        private string _identifier;

        public abstract Type ViewModelType { get; }

        public virtual string DefaultIdentifier
        {
            get { return null; }
        }

        public string Identifier
        {
            get { return string.IsNullOrEmpty(_identifier) ? DefaultIdentifier : _identifier; }
            set { _identifier = value; }
        }

        public ViewModel ViewModelObject { get; set; }

        public bool InjectView { get; set; }

        protected virtual void InitializeViewModel(ViewModel model)
        {
        }

        public virtual void Bind()
        {
        }

        public virtual void Update()
        {
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            OwnState();
            if (!_isBound) SetupBindings();
        }

        public IObservable<UniRx.Unit> UpdateAsObservable()
        {
            return UniRx.ObservableExtensions.UpdateAsObservable(this);
        }

        public IDisposable BindProperty<T>(P<T> property, Action<T> changed, bool onlyWhenChanged = true)
        {
            var hasValue = false;
            var last = default(T);
            var binding = property.Subscribe(new ActionObserver<T>(value =>
            {
                if (onlyWhenChanged && hasValue && Equals(last, value)) return;
                hasValue = true;
                last = value;
                changed(value);
            }));
            AddBinding(binding);
            return binding;
        }

        public IDisposable BindButtonToHandler(Button button, Action handler)
        {
            var binding = button.BindButtonToHandler(handler);
            AddBinding(binding);
            return binding;
        }

        public ViewBase InstantiateView(ViewModel viewModel)
        {
            var viewType = FindViewType(viewModel.GetType());
            var prefab = Resources.Load<GameObject>(viewType.Name);
            if (prefab != null) return InstantiateView(prefab, viewModel);
            var holder = new GameObject(viewType.Name);
            holder.transform.SetParent(transform, false);
            var view = (ViewBase)holder.AddComponent(viewType);
            return view.BindTo(viewModel);
        }

        public ViewBase InstantiateView(GameObject prefab, ViewModel viewModel)
        {
            var copy = Instantiate(prefab, transform);
            if (!copy.activeSelf) copy.SetActive(true);
            var view = copy.GetComponent<ViewBase>();
            return view == null ? null : view.BindTo(viewModel);
        }

        public void AddBinding(IDisposable binding)
        {
            OwnState();
            _bindings.Add(binding);
        }

        internal bool IsBound
        {
            get { return _isBound; }
        }

        internal void InitializeWith(ViewModel model)
        {
            InitializeViewModel(model);
        }

        internal ViewBase BindTo(ViewModel viewModel)
        {
            OwnState();
            ViewModelObject = viewModel;
            SetupBindings();
            return this;
        }

        internal void OwnState()
        {
            if (ReferenceEquals(_stateOwner, gameObject)) return;
            if (!ReferenceEquals(_stateOwner, null))
            {
                ViewModelObject = null;
                _isBound = false;
            }
            _stateOwner = gameObject;
            _bindings = new List<IDisposable>();
        }

        internal void SetupBindings()
        {
            _isBound = true;
            var viewModel = ViewService.FetchViewModel(this);
            uFrameKernel.Container.Inject(this);
            uFrameKernel.Container.Inject(viewModel);
            Bind();
            foreach (var component in GetComponentsInChildren<ViewComponent>(true))
            {
                var owner = component.AssignedView ?? ViewComponent.NearestView(component.transform);
                if (ReferenceEquals(owner, this)) component.Bind(this);
            }
        }

        private void OnDestroy()
        {
            foreach (var binding in _bindings.ToArray())
            {
                binding.Dispose();
            }
            _bindings.Clear();
        }

        private static Type FindViewType(Type viewModelType)
        {
            if (ViewTypes.TryGetValue(viewModelType, out var found)) return found;
            for (var type = viewModelType; found == null && type != null && type != typeof(ViewModel); type = type.BaseType)
            {
                if (!type.Name.EndsWith("ViewModel")) continue;
                var name = type.Name.Substring(0, type.Name.Length - "Model".Length);
                var candidates = type.Assembly.GetTypes().Where(t => t.Name == name && !t.IsAbstract && typeof(ViewBase).IsAssignableFrom(t)).ToList();
                found = candidates.FirstOrDefault(t => t.Namespace == type.Namespace) ?? candidates.FirstOrDefault();
            }
            if (found == null) throw new InvalidOperationException("No view class found for " + viewModelType.Name);
            ViewTypes[viewModelType] = found;
            return found;
        }
    }
}
