// Stand-in for the iTween tweening library: no frames are drawn here, so each tween ends at once.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    // Builds the argument table from name, value pairs.
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    // Ends on the scale given; an axis not given keeps its value.
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        var s = target.transform.localScale;
        target.transform.localScale = new Vector3(Axis(args, "x", s.x), Axis(args, "y", s.y), Axis(args, "z", s.z));
    }

    // Tweens from the scale given back to the current one, so it ends where it began.
    public static void ScaleFrom(GameObject target, Hashtable args) { }

    static float Axis(Hashtable args, string key, float current)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : current;
    }
}
