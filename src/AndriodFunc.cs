/*
 * Wraps calls from C# into Java through Unity's Android bridge. init stores a Java class name, and
 * each call then reads that class's static currentActivity object and invokes the named method on
 * it with the given arguments. Both overloads do nothing until init has set a non-empty name.
 */
using System;
using UnityEngine;

public class AndriodFunc
{
    private const string objName = "currentActivity";
    private static bool isEditor = false;

    private static string activityName = null;

    public static void init(string activityNameA)
    {
        activityName = activityNameA;
    }

    /// <summary>
    /// Any exception from the bridge is caught here, so a failed or skipped call yields default(T):
    /// for example 0 for int, or null for string.
    /// </summary>
    public static T call<T>(string funcName,params object[] os)
    {
        try
        {
            if (!isEditor && !string.IsNullOrEmpty(activityName))
            {
                // New class and object wrappers are created and disposed on every call, and
                // nothing is kept between calls.
                using (AndroidJavaClass jc = new AndroidJavaClass(activityName))
                {
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>(objName))
                    {
                        return jo.Call<T>(funcName, os);
                    }
                }
            }
        }
        catch (Exception ex)
        {

        }
        return default(T);
    }

    public static void call(string funcName, params object[] os)
    {
        try
        {
            if (!isEditor)
            {
                if (!string.IsNullOrEmpty(activityName))
                {
                    using (AndroidJavaClass jc = new AndroidJavaClass(activityName))
                    {
                        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>(objName))
                        {
                            jo.Call(funcName, os);
                        }
                    }
                }
                else
                {
                }
            }
            else
            {
            }

        }
        catch (Exception ex)
        {

        }
    }
}
