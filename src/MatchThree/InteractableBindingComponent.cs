/*
 * Makes the Button on the same GameObject interactable or not according to a property of the view
 * model behind the bound view. On Bind, Check finds the view model by reflection and requires
 * PropertyName plus "Property" on it to be a non-null P<T>. Only when Check passes does DoBind
 * repeat the lookup and bind a callback that writes the condition's result to Button.interactable.
 * Check and DoBind read View rather than the view argument, and base.Bind runs before them.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
namespace MatchThree
{
    public class InteractableBindingComponent : ViewComponent
    {
        public string PropertyName;
        public MyEnumCondition Conditon;
        public double ConditionValue;

        /// <summary>
        /// Reflection name looked up on the view model, e.g. "Lives" becomes "LivesProperty".
        /// </summary>
        string _propertyName { get { return PropertyName + "Property"; } }
        public override void Bind(ViewBase view)
        {
            base.Bind(view);

            if (Check())
            {
                DoBind(view);
            }
        }

        /// <summary>
        /// Each failed step logs and returns false, so Bind skips DoBind rather than hitting a null
        /// during the lookup.
        /// </summary>
        public bool Check()
        {
            var viewName = View.GetType().Name;
            // Removes the last four characters of the view type name, e.g. "ShopView" becomes
            // "Shop", and reads the view property of that name; a name shorter than four
            // characters throws.
            var viewModelName = viewName.Substring(0, viewName.Length - 4);
            var viewModel = View.GetType().GetProperty(viewModelName).GetValue(View, null) as ViewModel;
            if (viewModel == null)
            {
                Debug.Log("Error : " + viewModelName + "ViewModel Not Found");
                return false;
            }
            var propertyInfo = viewModel.GetType().GetProperty(_propertyName);
            if (propertyInfo == null)
            {
                Debug.Log("Error : " + viewModelName + " doesn't contain  " + _propertyName);
                return false;
            }
            // Only a property whose type is built from the open generic P<> passes.
            if (!propertyInfo.PropertyType.IsGenericType || propertyInfo.PropertyType.GetGenericTypeDefinition() != typeof(P<>))
            {
                Debug.Log("Error : " + _propertyName + " is not a Property");
                return false;
            }
            var value = propertyInfo.GetValue(viewModel, null);
            if (value == null)
            {
                Debug.Log("Error : " + _propertyName + " is Null");
                return false;
            }
            return true;
        }

        public void DoBind(ViewBase view)
        {
            // The Button is fetched once and captured by every callback below, so it must already
            // be on this GameObject when DoBind runs.
            var button = GetComponent<Button>();
            var viewName = View.GetType().Name;
            var viewModelName = viewName.Substring(0, viewName.Length - 4);
            var viewModel = View.GetType().GetProperty(viewModelName).GetValue(View, null) as ViewModel;
            var propertyInfo = viewModel.GetType().GetProperty(_propertyName);
            var value = propertyInfo.GetValue(viewModel, null);
            // P<bool> accepts only True/False, and P<int> only Greater, GreaterOrEqual, Equal,
            // LessOrEqual and Less. Other pairings log an error, and other P<T> types bind
            // nothing silently.
            if (value is P<bool>)
            {
                if (Conditon == MyEnumCondition.True)
                {
                    view.BindProperty(value as P<bool>, ((bool val) => { button.interactable = val; }), true);
                }
                else if (Conditon == MyEnumCondition.False)
                {
                    view.BindProperty(value as P<bool>, ((bool val) => { button.interactable = !val; }), true);
                }
                else
                {
                    Debug.LogError("Condition doesn't match : Property=" + value + " Conditon=" + Conditon);
                }
            }
            else if (value is P<int>)
            {
                if (Conditon == MyEnumCondition.Greater)
                {
                    // The int is widened to double; with ConditionValue 0, a value of 1 enables
                    // the button and 0 disables it.
                    view.BindProperty(value as P<int>, ((int val) => { button.interactable = val > ConditionValue; }), true);
                }
                else if (Conditon == MyEnumCondition.GreaterOrEqual)
                {

                    view.BindProperty(value as P<int>, ((int val) => { button.interactable = val >= ConditionValue; }), true);
                }
                else if (Conditon == MyEnumCondition.Equal)
                {

                    // Double.Epsilon demands an exact match, so a fractional ConditionValue such
                    // as 1.5 never enables the button.
                    view.BindProperty(value as P<int>,
                        ((int val) => { button.interactable = Math.Abs(val - ConditionValue) < Double.Epsilon; }), true);
                }
                else if (Conditon == MyEnumCondition.LessOrEqual)
                {

                    view.BindProperty(value as P<int>, ((int val) => { button.interactable = val <= ConditionValue; }), true);
                }
                else if (Conditon == MyEnumCondition.Less)
                {

                    view.BindProperty(value as P<int>, ((int val) => { button.interactable = val < ConditionValue; }), true);
                }
                else
                {
                    Debug.LogError("Condition doesn't match : Property=" + value + " Conditon=" + Conditon);
                }
            }



        }
    }
}
