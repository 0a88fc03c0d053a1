/*
 * Shows or hides its GameObject according to a property of the view model behind the view it is
 * bound to. On Bind, Check finds the view model by reflection and requires PropertyName plus
 * "Property" on it to be a non-null P<T>. Only when Check passes does DoBind repeat the same
 * lookup and bind a callback that sets the GameObject's active state from the chosen condition.
 * Check and DoBind both read View rather than the argument, and base.Bind runs before them.
 */
using System;
using System.Reflection;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
namespace MatchThree
{
    public class ActiveBindingComponent : ViewComponent
    {
        public string PropertyName;
        public MyEnumCondition Conditon;
        public double ConditionValue;

        /// <summary>
        /// Reflection name of the view model member, e.g. PropertyName "Score" looks up
        /// "ScoreProperty".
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
        /// Logs and returns false at the first failed step, so a misconfigured component stays
        /// unbound instead of throwing inside DoBind.
        /// </summary>
        public bool Check()
        {
            var viewName = View.GetType().Name;
            // Drops the last four characters of the view type name, e.g. "PlayerView" gives
            // "Player", which must also be a property on the view. A type name shorter than four
            // characters makes Substring throw.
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
            // Accepts only properties whose type is constructed from the open generic P<>, so a
            // plain field or another wrapper type is rejected.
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
            var viewName = View.GetType().Name;
            var viewModelName = viewName.Substring(0, viewName.Length - 4);
            var viewModel = View.GetType().GetProperty(viewModelName).GetValue(View, null) as ViewModel;
            var propertyInfo = viewModel.GetType().GetProperty(_propertyName);
            var value = propertyInfo.GetValue(viewModel, null);
            // Only P<bool> and P<int> are bound; any other P<T> binds nothing and logs
            // nothing. Bool takes only True/False and int only the comparisons; any other pairing
            // logs an error and binds nothing.
            if (value is P<bool>)
            {
                if (Conditon == MyEnumCondition.True)
                {
                    view.BindProperty(value as P<bool>, ((bool val) => { gameObject.SetActive(val); }), true);
                }
                else if (Conditon == MyEnumCondition.False)
                {
                    view.BindProperty(value as P<bool>, ((bool val) => { gameObject.SetActive(!val); }), true);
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
                    // With ConditionValue 3, a value of 4 shows the object and 3 hides it; the int
                    // is widened to double before comparing.
                    view.BindProperty(value as P<int>, ((int val) => { gameObject.SetActive(val > ConditionValue); }), true);
                }
                else if (Conditon == MyEnumCondition.GreaterOrEqual)
                {

                    view.BindProperty(value as P<int>, ((int val) => { gameObject.SetActive(val >= ConditionValue); }), true);
                }
                else if (Conditon == MyEnumCondition.Equal)
                {

                    // Double.Epsilon is the smallest positive double, so only an exact match
                    // counts: ConditionValue 2 matches 2, while ConditionValue 2.5 never matches
                    // any int.
                    view.BindProperty(value as P<int>,
                        ((int val) => { gameObject.SetActive(Math.Abs(val - ConditionValue) < Double.Epsilon); }), true);
                }
                else if (Conditon == MyEnumCondition.LessOrEqual)
                {

                    view.BindProperty(value as P<int>, ((int val) => { gameObject.SetActive(val <= ConditionValue); }), true);
                }
                else if (Conditon == MyEnumCondition.Less)
                {

                    view.BindProperty(value as P<int>, ((int val) => { gameObject.SetActive(val < ConditionValue); }), true);

                }
                else
                {
                    Debug.LogError("Condition doesn't match : Property=" + value + " Conditon=" + Conditon);
                }
            }



        }
    }
}
