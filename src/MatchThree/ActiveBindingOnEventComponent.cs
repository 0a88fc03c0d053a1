/*
 * Shows or hides its GameObject when an event arrives, by testing one property of that event. The
 * base class subscribes Handler for the event type named by EventName. Handler reads PropertyName
 * from the event and applies Conditon: ints are compared with ConditionValue, bools are tested
 * with True/False, and any other value is tested with Null/NotNull. Showing plays the InAnims
 * entrance animations in a coroutine, and hiding resets and disables them before the object is
 * deactivated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UniRx;
using UnityEngine;
using uFrame.Kernel;

namespace MatchThree
{
    public class ActiveBindingOnEventComponent : OnEventComponentBase
    {
        /// <summary>
        /// Animations played by AnimIn when the object is shown; they are reset and disabled when
        /// it is hidden.
        /// </summary>
        public List<GAui> InAnims = new List<GAui>();
        public MyEnumCondition Conditon;
        public double ConditionValue;
        public override void Active()
        {
            
            base.Active();
        }

        public override void Handler<T>(T data)
        {
            base.Handler(data);
            var property = _typeOfEvent.GetProperty(PropertyName);
            var value = property.GetValue(data, null);
            // Only a boxed int takes this branch; float, double and other values fall to the
            // Null/NotNull branch below. A condition that does not fit the value's kind leaves the
            // active state unchanged.
            if (value is int)
            {
                if (Conditon == MyEnumCondition.Greater)
                {
                    SetActive((int)value > ConditionValue);
                }
                else if (Conditon == MyEnumCondition.GreaterOrEqual)
                {
                    SetActive((int)value >= ConditionValue);
                }
                else if (Conditon == MyEnumCondition.Equal)
                {
                    // Equality allows a tolerance of 0.001, so ConditionValue 3.0005 matches an
                    // int value of 3.
                    SetActive(Math.Abs((int)value - ConditionValue) < 0.001f);
                }
                else if (Conditon == MyEnumCondition.LessOrEqual)
                {
                    SetActive((int)value <= ConditionValue);
                }
                else if (Conditon == MyEnumCondition.Less)
                {
                    SetActive((int)value < ConditionValue);
                }
            }
            else if (value is bool)
            {
                
                if (Conditon == MyEnumCondition.True)
                {
                    SetActive((bool)value);
                }
                else if (Conditon == MyEnumCondition.False)
                {
                    SetActive(!(bool)value);
                }
            }
            else
            {
                
                // Also reached by non-null values such as floats or strings, so NotNull shows them
                // and Null hides them.
                if (Conditon == MyEnumCondition.Null)
                {
                    SetActive(value == null);
                }
                else if (Conditon == MyEnumCondition.NotNull)
                {
                    SetActive(value!=null);
                }
            }
        }

        /// <summary>
        /// Activates the object before starting AnimIn, because AnimIn only moves in animations
        /// whose GameObject is active in the hierarchy.
        /// </summary>
        private void SetActive(bool active)
        {
            if (active)
            {
                gameObject.SetActive(true);
               // UniRx runs the AnimIn coroutine; the returned subscription is not kept, so the
               // coroutine is not cancelled when the object is hidden.
               Observable.FromCoroutine(AnimIn).Subscribe();
            }
            else
            {
                foreach (var anim in InAnims)
                {
                    anim.Reset();
                    anim.enabled = false;
                }
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Enables every animation first, starts only those in active hierarchies, then polls every
        /// 0.05 seconds until InAnims reports none animating.
        /// </summary>
        public virtual IEnumerator AnimIn()
        {
            foreach (var anim in InAnims)
            {
                if (!anim.enabled)
                {
                    anim.enabled = true;
                }
            }
            foreach (var anim in InAnims)
            {
                if (anim.gameObject.activeInHierarchy)
                {
                    anim.MoveIn();
                }
            }
            while (InAnims.IsAnimating())
            {
                yield return new WaitForSeconds(0.05f);
            }
        }

        /// <summary>
        /// Replaces the base check and drops its numeric-or-string test, so bool and
        /// reference-typed event properties are accepted.
        /// </summary>
        public override bool Check()
        {
            var type = Type.GetType(GetType().Namespace + "." + EventName);
            if (type == null)
            {
                Debug.LogError(EventName+" event not found");
                return false;
            }
            var propertyInfo = type.GetProperty(PropertyName);
            if (propertyInfo == null)
            {
                Debug.LogError(PropertyName+" property not found in "+EventName);
                return false;
            }
            
            return true;

        }
    }
}
