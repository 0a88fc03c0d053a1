// Replacement for SQLite4Unity3d, written from this game's calls: a connection and key attributes handed on to sqlite-net.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SQLite4Unity3d
{
    [AttributeUsage(AttributeTargets.Property)]
    public class PrimaryKeyAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class AutoIncrementAttribute : Attribute
    {
    }

    /// <summary>
    /// sqlite-net only knows its own attributes, so each type keyed with these ones is mapped up
    /// front with its implicit "Id" primary key, before any call can map it without one.
    /// </summary>
    public class SQLiteConnection : SQLite.SQLiteConnection
    {
        private static readonly Dictionary<Assembly, Type[]> KeyedTypes = new Dictionary<Assembly, Type[]>();

        public SQLiteConnection(string databasePath) : base(databasePath)
        {
            foreach (var type in FindKeyedTypes())
            {
                var key = type.GetProperties().Single(p => p.IsDefined(typeof(PrimaryKeyAttribute)));
                var flags = SQLite.CreateFlags.ImplicitPK;
                if (key.IsDefined(typeof(AutoIncrementAttribute))) flags |= SQLite.CreateFlags.AutoIncPK;
                GetMapping(type, flags);
            }
        }

        private static List<Type> FindKeyedTypes()
        {
            var self = typeof(SQLiteConnection).Assembly;
            var found = new List<Type>();
            lock (KeyedTypes)
            {
                foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (assembly != self && !assembly.GetReferencedAssemblies().Any(a => a.Name == self.GetName().Name)) continue;
                    if (!KeyedTypes.TryGetValue(assembly, out var types))
                    {
                        types = assembly.GetTypes()
                            .Where(t => !t.IsGenericTypeDefinition && t.GetProperties().Any(p => p.IsDefined(typeof(PrimaryKeyAttribute))))
                            .ToArray();
                        KeyedTypes[assembly] = types;
                    }
                    found.AddRange(types);
                }
            }
            return found;
        }
    }
}
