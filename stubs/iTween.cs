// Stand-in for iTween (asset store): value, scale and move tweens run frame by frame on the tweened
// object, sending onupdate each frame and oncomplete at the end.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Hashtable args;
    string kind;
    Vector3 from, to;
    float time, elapsed;

    public static Hashtable Hash(params object[] pairs)
    {
        Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < pairs.Length; i += 2) h[pairs[i]] = pairs[i + 1];
        return h;
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        Launch(target, args, "value", new Vector3(F(args, "from", 0f), 0f, 0f), new Vector3(F(args, "to", 0f), 0f, 0f));
    }

    public static void ScaleTo(GameObject target, Hashtable args) { Tween(target, args, "scale", false); }

    public static void ScaleFrom(GameObject target, Hashtable args) { Tween(target, args, "scale", true); }

    public static void MoveTo(GameObject target, Hashtable args) { Tween(target, args, "position", false); }

    public static void MoveFrom(GameObject target, Hashtable args) { Tween(target, args, "position", true); }

    // Between the object's scale or position now and the one the args give, one way or the other.
    static void Tween(GameObject target, Hashtable args, string kind, bool from)
    {
        Vector3 now = kind == "scale" ? target.transform.localScale : target.transform.position;
        Launch(target, args, kind, from ? Pick(args, now) : now, from ? now : Pick(args, now));
    }

    static Vector3 Pick(Hashtable args, Vector3 v)
    {
        return new Vector3(F(args, "x", v.x), F(args, "y", v.y), F(args, "z", v.z));
    }

    static float F(Hashtable args, string key, float value)
    {
        return args.Contains(key) ? Convert.ToSingle(args[key]) : value;
    }

    /// <summary>
    /// Keys that iTween honours beyond from, to, x, y, z, time, easetype and the callbacks, such as
    /// delay, are not read here, so a tween starts at once.
    /// </summary>
    static void Launch(GameObject target, Hashtable args, string kind, Vector3 from, Vector3 to)
    {
        iTween t = target.AddComponent<iTween>();
        t.args = args;
        t.kind = kind;
        t.from = from;
        t.to = to;
        t.time = F(args, "time", 1f);
        t.Apply(0f);
    }

    void Apply(float e)
    {
        Vector3 v = new Vector3(from.x + (to.x - from.x) * e, from.y + (to.y - from.y) * e, from.z + (to.z - from.z) * e);
        if (kind == "scale") transform.localScale = v;
        else if (kind == "position") transform.position = v;
        if (e > 0f && args.Contains("onupdate"))
            (args["onupdatetarget"] as GameObject ?? gameObject).SendMessage((string)args["onupdate"], v.x);
    }

    /// <summary>
    /// Only linear, easeInOutQuad and easeInOutExpo are told apart; any other ease type iTween
    /// defines, such as easeInQuad, runs as easeOutExpo, which is iTween's default.
    /// </summary>
    float Ease(float p)
    {
        string type = args.Contains("easetype") ? args["easetype"].ToString() : "easeOutExpo";
        if (p >= 1f || type == "linear") return p;
        if (type == "easeInOutQuad") return p < 0.5f ? 2f * p * p : 1f - 2f * (1f - p) * (1f - p);
        if (type == "easeInOutExpo") return p < 0.5f ? 0.5f * (float)Math.Pow(2, 20 * p - 10) : 1f - 0.5f * (float)Math.Pow(2, 10 - 20 * p);
        return 1f - (float)Math.Pow(2, -10 * p);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float p = time <= 0f ? 1f : Math.Min(elapsed / time, 1f);
        Apply(Ease(p));
        if (p < 1f) return;
        Destroy(this);
        if (args.Contains("oncomplete"))
            (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
    }
}
