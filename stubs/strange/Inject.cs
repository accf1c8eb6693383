// Stands in for the StrangeIoC framework: the [Inject] attribute (global namespace, as the scripts use it).
using System;

/// <summary>Marks a property or field to be set by the injector; the optional name picks a named binding.</summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
public class InjectAttribute : Attribute
{
    public InjectAttribute() { }

    public InjectAttribute(object name)
    {
        Name = name;
    }

    public object Name { get; private set; }
}
