/*
 * Publishes an event built from values set in the inspector, usually when a Button is clicked.
 * Awake validates the setup with Check and, if a Button is present, hooks PublishEvent to its
 * onClick. PublishEvent checks again, creates the event type named EventClassName in the same
 * namespace, writes each descriptor's Value into the property named by its Key, and passes the
 * instance to Publish. The four descriptor lists differ only in the type of value they hold.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using Object = System.Object;

namespace MatchThree
{
    public class PublishEventButton : uFrameComponent
    {
        public string EventClassName;
        public List<BooleanPropertyDescriptor> BooleanProperties;
        public List<IntegerPropertyDescriptor> IntegerProperties;
        public List<FloatPropertyDescriptor> FloatProperties;
        public List<StringPropertyDescriptor> StringProperties;


        /// <summary>
        /// If Check fails, no listener is added and clicks do nothing; without a Button,
        /// PublishEvent can still be called directly.
        /// </summary>
        public void Awake()
        {
            if (!Check())
            {
                Debug.LogError("There is something wrong");
                return;
            }
            var button = GetComponent<Button>();
            if (button != null)
            {
                button.onClick.AddListener(PublishEvent);
            }
            
        }

        public void PublishEvent()
        {
            if (!Check())
            {
                Debug.LogError("There is something wrong");
                return;
            }
            
            var type = Type.GetType(GetType().Namespace+"." +EventClassName);
            // Activator.CreateInstance needs a public parameterless constructor on the event type.
            var instance = Activator.CreateInstance(type);
            foreach (var booleanProperty in BooleanProperties)
            {
                var property = type.GetProperty(booleanProperty.Key);
                // Convert.ChangeType converts to the property's declared type, e.g. an integer
                // descriptor of 5 sets a float property to 5f; a value that cannot be converted
                // throws.
                property.SetValue(instance, Convert.ChangeType(booleanProperty.Value, property.PropertyType), null);
            }
            foreach (var integerProperty in IntegerProperties)
            {
                var property = type.GetProperty(integerProperty.Key);
                property.SetValue(instance, Convert.ChangeType(integerProperty.Value, property.PropertyType), null);
            }

            // Lists are applied in order, so a key that appears in more than one list ends up with
            // the value from the later list, with strings last.
            foreach (var floatProperty in FloatProperties)
            {
                var property = type.GetProperty(floatProperty.Key);
                property.SetValue(instance, Convert.ChangeType(floatProperty.Value, property.PropertyType), null);
            }

            foreach (var stringProperty in StringProperties)
            {
                var property = type.GetProperty(stringProperty.Key);
                property.SetValue(instance, Convert.ChangeType(stringProperty.Value, property.PropertyType), null);
            }
            Publish(instance);
        }

        /// <summary>
        /// Stops at the first missing type or property; it does not check property types or whether
        /// the properties can be written.
        /// </summary>
        public bool Check()
        {

            var type = Type.GetType(GetType().Namespace + "." + EventClassName);
            if (type == null)
            {
                Debug.LogError(EventClassName + " Not found");
                return false;
            }

            foreach (var booleanProperty in BooleanProperties)
            {
                var property = type.GetProperty(booleanProperty.Key);
                if (property == null)
                {
                    Debug.LogError(booleanProperty.Key + " property Not found");
                    return false;
                }
            }
            foreach (var integerProperty in IntegerProperties)
            {
                var property = type.GetProperty(integerProperty.Key);
                if (property == null)
                {
                    Debug.LogError(integerProperty.Key + " property Not found");
                    return false;
                }
            }

            foreach (var floatProperty in FloatProperties)
            {
                var property = type.GetProperty(floatProperty.Key);
                if (property == null)
                {
                    Debug.LogError(floatProperty.Key + " property Not found");
                    return false;
                }
            }

            foreach (var stringProperty in StringProperties)
            {
                var property = type.GetProperty(stringProperty.Key);
                if (property == null)
                {
                    Debug.LogError(stringProperty.Key + " property Not found");
                    return false;
                }
            }
            return true;
        }
    }
}
