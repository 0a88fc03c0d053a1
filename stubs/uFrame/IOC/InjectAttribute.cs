// Replacement for uFrame, written from this game's calls: [Inject] and [Inject("Name")] on properties and fields.
using System;

namespace uFrame.IOC
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class InjectAttribute : Attribute
    {
        public InjectAttribute()
        {
        }

        public InjectAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
