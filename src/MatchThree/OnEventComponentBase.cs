/*
 * Base for components that react to a kernel event selected by name. Active resolves EventName to
 * a type in the subclass's namespace and, if Check passes, subscribes the virtual Handler<T> to
 * that event's stream. Subclasses override Handler to act on each event and may override Check.
 * The _active flag makes Active run once, whether it is called from Start or from another
 * component.
 */
using System;
using System.Collections;
using System.Reflection;
using UniRx;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
namespace MatchThree
{
    public class OnEventComponentBase : uFrameComponent
    {
        public string EventName;
        public string PropertyName;
        /// <summary>
        /// Set by Active and read by subclass handlers to look up PropertyName on each received
        /// event.
        /// </summary>
        public Type _typeOfEvent;
        private bool _active;

        /// <summary>
        /// Activates before base.Start so that the subscription exists once the object starts.
        /// </summary>
        protected override IEnumerator Start()
        {
            if (!_active)
            {
                Active();
            }
            return base.Start();
        }
        public virtual void Active()
        {
            if (!_active)
            {
                if (Check())
                {
                    // Type.GetType with a bare namespace-qualified name, e.g.
                    // "MatchThree.ScoreChanged", only finds types in the calling assembly or
                    // mscorlib.
                    _typeOfEvent = Type.GetType(GetType().Namespace + "." + EventName);
                    // Calls OnEvent<T>() for the runtime event type and then subscribes
                    // Handler<T>, so subclasses receive each event through their override, until
                    // this GameObject is destroyed.
                    var eventStream = GetType().GetMethod("OnEvent", Type.EmptyTypes).MakeGenericMethod(_typeOfEvent)
                        .Invoke(this, null);
                    // Picks the subscribe overload by its position in GetMethods; it is invoked
                    // below with the stream and an Action of the event type.
                    var subscribeMethod = typeof(ObservableExtensions).GetMethods()[1].MakeGenericMethod(_typeOfEvent);
                    var actionType = typeof(Action<>).MakeGenericType(_typeOfEvent);
                    var handlerMethod = GetType()
                        .GetMethod("Handler")
                        .MakeGenericMethod(_typeOfEvent);
                    // GetMethod on the runtime type returns the subclass's Handler override, so
                    // the delegate calls that override.
                    var delegateObject = Delegate.CreateDelegate(actionType, this, handlerMethod);
                    ((IDisposable)subscribeMethod.Invoke(null, new [] {eventStream, delegateObject})).DisposeWith(gameObject);
                }
                // Set even when Check fails, so a failed configuration is not checked again on
                // later calls.
                _active = true;
            }


        }

        public virtual void Handler<T>(T data)
        {

        }

        public virtual bool Check()
        {
            var type = Type.GetType(GetType().Namespace+"."+EventName);
            if (type == null)
            {
                Debug.LogError(EventName+" event not found");
                return false;
            }
            var propertyInfo = type.GetProperty(PropertyName);
            if(propertyInfo == null)
            {
                Debug.LogError(PropertyName+" property not found in "+EventName);
                return false;
            }
            if (!propertyInfo.PropertyType.IsNumericType() && propertyInfo.PropertyType != typeof(string))
            {
                Debug.LogError(PropertyName+" is not string or numeric type");
                return false;
            }
            return true;

        }
    }
}
