// Stands in for the StrangeIoC framework: the [PostConstruct] attribute (global namespace, as the scripts use it).
using System;

/// <summary>Marks a method the injector calls once all of the object's injections are set.</summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
public class PostConstructAttribute : Attribute
{
}
