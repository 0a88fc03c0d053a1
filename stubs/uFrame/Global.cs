// Replacement for uFrame, written from this game's calls: the global serializer stream, inspector group attributes and ICommand.
using System;
using System.Collections.Generic;
using UnityEngine;

public interface ISerializerStream
{
    bool DeepSerialize { get; }
    int DeserializeInt(string name);
    void SerializeInt(string name, int value);
    bool DeserializeBool(string name);
    void SerializeBool(string name, bool value);
    Vector2 DeserializeVector2(string name);
    void SerializeVector2(string name, Vector2 value);
    T DeserializeObject<T>(string name);
    void SerializeObject(string name, object value);
    IEnumerable<T> DeserializeObjectArray<T>(string name);
    void SerializeArray<T>(string name, IEnumerable<T> items);
}

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
public class UFGroup : Attribute
{
    public UFGroup(string name)
    {
    }
}

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
public class UFToggleGroup : Attribute
{
    public UFToggleGroup(string name)
    {
    }
}

public interface ICommand
{
}
