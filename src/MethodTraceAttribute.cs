/*
 * Marks constructors and methods for MethodDecorator.Fody, which weaves calls to these hooks into
 * them. Every hook here is empty, so marked code behaves as if it were unmarked.
 */
using System;
using System.Reflection;
using MethodDecorator.Fody.Interfaces;

[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Module | AttributeTargets.Constructor | AttributeTargets.Method)]
public sealed class MethodTraceAttribute : Attribute, IMethodDecorator
{
    public void Init(object instance, MethodBase method, object[] args)
    {
    }

    public void OnEntry()
    {
    }

    public void OnExit()
    {
    }

    public void OnException(Exception exception)
    {
    }
}
