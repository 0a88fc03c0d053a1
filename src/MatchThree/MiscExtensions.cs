/*
 * Two extension helpers: a coroutine that shows a GAui element, plays its move-in and then
 * move-out animation and hides it, and a test for numeric types.
 */
using UnityEngine;
using System;
using System.Collections;


namespace MatchThree 
{
    public static class MiscExtensions
    {
        /// <summary>
        /// Run this with StartCoroutine; it polls IsAnimating every 0.05 s, so each phase may end
        /// up to that much late.
        /// </summary>
        public static IEnumerator IEDoAnim(this GAui gAui)
        {
            gAui.gameObject.SetActive(true);
            gAui.Reset();
            gAui.MoveIn();
            while (gAui.IsAnimating())
                yield return new WaitForSeconds(0.05f);
            gAui.MoveOut();
            while (gAui.IsAnimating())
                yield return new WaitForSeconds(0.05f);
            gAui.gameObject.SetActive(false);
            yield return null;
        }

        public static bool IsNumericType(this Type type)
        {
            // Enum types report their underlying type's code; char, bool, nullable and null types
            // give false.
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                case TypeCode.Decimal:
                case TypeCode.Double:
                case TypeCode.Single:
                    return true;
                default:
                    return false;
            }
        }
    }
}
