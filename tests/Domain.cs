using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// What Unity does between two plays: a fresh domain. Every static field of the scripts goes back
/// to its initial value (static constructors run again), the scene is dropped, bundles unloaded.
/// </summary>
internal static class Domain
{
    public static void Reload()
    {
        Application.Quit();
        PlayerLoop.Reset();
        AssetBundle.UnloadAllAssetBundles(true);
        Application.ResetQuit();
        Application.platform = RuntimePlatform.WindowsPlayer;
        foreach (Type type in typeof(GameFrame).Assembly.GetTypes())
        {
            if (type.ContainsGenericParameters)
            {
                continue;
            }
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!field.IsLiteral)
                {
                    field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
                }
            }
            if (type.TypeInitializer != null)
            {
                type.TypeInitializer.Invoke(null, null);
            }
        }
    }

    /// <summary>One frame as the game runs it: the engine's, then GameFrame's (what GameEnterance.Update does).</summary>
    public static void Frame()
    {
        PlayerLoop.RunFrame(0.02f);
        GameFrame.Instance().FrameUpdate(0.02f);
    }
}
