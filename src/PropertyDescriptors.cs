/*
 * Serializable key/value pairs that PublishEventButton lists in the inspector. Key names a
 * property of the event class, and Value is converted to that property's type and written to it.
 */
using System;

[Serializable]
public abstract class EventPropertyDescriptor
{
    public string Key;
}

[Serializable]
public class BooleanPropertyDescriptor : EventPropertyDescriptor
{
    public bool Value;
}

[Serializable]
public class FloatPropertyDescriptor : EventPropertyDescriptor
{
    public float Value;
    
}

[Serializable]
public class StringPropertyDescriptor : EventPropertyDescriptor
{
    public string Value;
    
}

[Serializable]
public class IntegerPropertyDescriptor : EventPropertyDescriptor
{
    public int Value;
}
