using System.Reflection;

/// <summary>
/// dll脚本调用工具类
/// </summary>
public class DllScriptUtil
{

    /// <summary>
    /// invoke method
    /// </summary>
    /// <param name="assembly">assembly数据对象</param>
    /// <param name="type">反射类型类名，包含namespace</param>
    /// <param name="methodName">方法名</param>
    /// <param name="instance">方法所在类的一个实例</param>
    /// <param name="p">方法参数</param>
    /// <returns></returns>
    public static object InvokeMethod(Assembly assembly, string type, string methodName, object instance, params object[] p)
    {
        // Every failure path returns null, so callers cannot tell a missing type or method from a
        // method returning null.
        if (assembly == null)
        {
            return null;
        }
        System.Type t = assembly.GetType(type);
        if (t != null)
        {
            // Lookup by name only; an overloaded name makes GetMethod throw
            // AmbiguousMatchException.
            MethodInfo m = t.GetMethod(methodName);
            if (m == null)
            {
                return null;
            }
            return m.Invoke(instance, p);
        }
        return null;
    }
}
