using UnityEngine;

/// <summary>
/// No explicit values, so TOP is zero and the default.
/// </summary>
public enum iAdGravity
    {
        TOP,        //位图在上
        BOTTOM,     //位图在下
    }
