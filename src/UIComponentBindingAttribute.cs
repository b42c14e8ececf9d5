using System;

/// <summary>
/// Marks a field that holds a component of the view's prefab, bound when the prefab is built.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class UIComponentBindingAttribute : Attribute
{
}
