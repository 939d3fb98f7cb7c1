using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Runs script window classes (LSharpWindowRoot) by name: finds the class among the loaded
/// assemblies and calls its constructor and methods by name through reflection.
/// </summary>
public class LSharpContentMgr
{
    private static LSharpContentMgr s_instance;

    public static LSharpContentMgr Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = new LSharpContentMgr();
            }
            return s_instance;
        }
    }

    private const BindingFlags AnyMember = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    private Dictionary<string, Type> m_types = new Dictionary<string, Type>();

    /// <summary>
    /// Calls method on instance (a static method when instance is null); ".ctor" creates an
    /// instance. Returns the result, or null when the class or method does not exist.
    /// </summary>
    public object Invoke(string className, object instance, string method, object[] args)
    {
        bool found;
        return Call(className, instance, method, args, false, out found);
    }

    /// <summary>
    /// Like Invoke; handled is the script's answer when the method returns a bool, otherwise
    /// whether the method exists.
    /// </summary>
    public object Invoke(string className, object instance, string method, out bool handled, object[] args)
    {
        bool found;
        object result = Call(className, instance, method, args, false, out found);
        handled = result is bool ? (bool)result : found;
        return result;
    }

    /// <summary>
    /// Calls the method only if the class itself declares it (not inherited); has tells whether
    /// it does.
    /// </summary>
    public object InvokeOnlyLocal(string className, object instance, string method, out bool has, object[] args)
    {
        return Call(className, instance, method, args, true, out has);
    }

    public Type GetClassType(string className)
    {
        Type type;
        if (string.IsNullOrEmpty(className))
        {
            return null;
        }
        if (m_types.TryGetValue(className, out type))
        {
            return type;
        }
        foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            type = assembly.GetType(className, false);
            if (type == null)
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                for (int i = 0; i < types.Length; i++)
                {
                    if (types[i] != null && types[i].Name == className)
                    {
                        type = types[i];
                        break;
                    }
                }
            }
            if (type != null)
            {
                break;
            }
        }
        m_types[className] = type;
        return type;
    }

    private object Call(string className, object instance, string method, object[] args, bool localOnly, out bool found)
    {
        found = false;
        Type type = GetClassType(className);
        if (type == null)
        {
            return null;
        }
        int argCount = args == null ? 0 : args.Length;
        if (method == ".ctor")
        {
            foreach (ConstructorInfo ctor in type.GetConstructors(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                if (ctor.GetParameters().Length == argCount)
                {
                    found = true;
                    return ctor.Invoke(args);
                }
            }
            return null;
        }
        BindingFlags flags = AnyMember | (localOnly ? BindingFlags.DeclaredOnly : BindingFlags.FlattenHierarchy);
        foreach (MethodInfo info in type.GetMethods(flags))
        {
            if (info.Name != method || info.GetParameters().Length != argCount)
            {
                continue;
            }
            if (!info.IsStatic && instance == null)
            {
                continue;
            }
            found = true;
            try
            {
                return info.Invoke(info.IsStatic ? null : instance, args);
            }
            catch (TargetInvocationException e)
            {
                CDebug.LogError(className + "." + method + ": " + (e.InnerException != null ? e.InnerException.ToString() : e.ToString()));
                return null;
            }
        }
        return null;
    }
}
