// Replacement for uFrame, written from this game's calls: the container of named instances that fills [Inject] members.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace uFrame.IOC
{
    public interface IUFrameContainer
    {
        void RegisterInstance(Type baseType, object instance, string name = null);
        object Resolve(Type baseType, string name = null);
        IEnumerable<object> ResolveAll(Type baseType);
        void Inject(object obj);
        object CreateInstance(Type type);
    }

    public class UFrameContainer : IUFrameContainer
    {
        private static readonly Dictionary<Type, List<InjectionPoint>> Points = new Dictionary<Type, List<InjectionPoint>>();

        private readonly List<Registration> _registrations = new List<Registration>();

        public void RegisterInstance(Type baseType, object instance, string name = null)
        {
            var existing = _registrations.FindIndex(r => r.Type == baseType && r.Name == name);
            var registration = new Registration(baseType, name, instance);
            if (existing >= 0) _registrations[existing] = registration;
            else _registrations.Add(registration);
        }

        public object Resolve(Type baseType, string name = null)
        {
            foreach (var registration in _registrations)
            {
                if (registration.Type == baseType && registration.Name == name) return registration.Instance;
            }
            if (name == null) return null;
            for (int i = _registrations.Count - 1; i >= 0; i--)
            {
                var registration = _registrations[i];
                if (registration.Name == name && baseType.IsInstanceOfType(registration.Instance)) return registration.Instance;
            }
            return null;
        }

        public IEnumerable<object> ResolveAll(Type baseType)
        {
            return _registrations.Where(r => r.Type == baseType).Select(r => r.Instance).Distinct().ToList();
        }

        public void Inject(object obj)
        {
            if (obj == null) return;
            foreach (var point in GetPoints(obj.GetType()))
            {
                var value = Resolve(point.MemberType, point.Name);
                if (value == null || !point.MemberType.IsInstanceOfType(value)) continue;
                if (point.Property != null) point.Property.SetValue(obj, value, null);
                else point.Field.SetValue(obj, value);
            }
        }

        public object CreateInstance(Type type)
        {
            var instance = Activator.CreateInstance(type);
            Inject(instance);
            return instance;
        }

        internal void InjectAll()
        {
            foreach (var instance in _registrations.Select(r => r.Instance).Distinct().ToList())
            {
                Inject(instance);
            }
        }

        private static List<InjectionPoint> GetPoints(Type type)
        {
            if (Points.TryGetValue(type, out var points)) return points;
            points = new List<InjectionPoint>();
            var seenProperties = new HashSet<string>();
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (var property in t.GetProperties(flags))
                {
                    if (property.GetIndexParameters().Length > 0 || !seenProperties.Add(property.Name)) continue;
                    var attribute = (InjectAttribute)Attribute.GetCustomAttribute(property, typeof(InjectAttribute), true);
                    if (attribute == null || property.GetSetMethod(true) == null) continue;
                    points.Add(new InjectionPoint { Property = property, MemberType = property.PropertyType, Name = attribute.Name });
                }
                foreach (var field in t.GetFields(flags))
                {
                    var attribute = (InjectAttribute)Attribute.GetCustomAttribute(field, typeof(InjectAttribute), true);
                    if (attribute == null) continue;
                    points.Add(new InjectionPoint { Field = field, MemberType = field.FieldType, Name = attribute.Name });
                }
            }
            Points[type] = points;
            return points;
        }

        private sealed class Registration
        {
            public readonly Type Type;
            public readonly string Name;
            public readonly object Instance;

            public Registration(Type type, string name, object instance)
            {
                Type = type;
                Name = name;
                Instance = instance;
            }
        }

        private sealed class InjectionPoint
        {
            public PropertyInfo Property;
            public FieldInfo Field;
            public Type MemberType;
            public string Name;
        }
    }
}
