// Stand-in for the iTween tween library, written from its callers in src/: each tween is a component
// on the tweened object that, after "delay", moves, scales, fades or punches it over "time" seconds,
// one frame at a time, then sends "oncomplete" to "oncompletetarget" (default: the tweened object).
// Only the axes given change; a From call sets the given values at once and animates back. Every
// ease type runs on one straight curve: start, end and timing are what count.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, spring, easeOutElastic, easeOutBack, easeOutCirc, easeInOutBounce }

    string kind;
    Hashtable args;
    float[] from, to, punch = new float[3];
    float startTime;
    bool begun;

    /// <summary>Pairs of key and value; keys match ignoring case.</summary>
    public static Hashtable Hash(params object[] pairs)
    {
        var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < pairs.Length; i += 2) hash[pairs[i]] = pairs[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move", false); }
    public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, "move", true); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale", false); }
    public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, "scale", true); }
    public static void FadeFrom(GameObject target, Hashtable args) { Launch(target, args, "fade", true); }
    public static void PunchScale(GameObject target, Hashtable args) { Launch(target, args, "punch", false); }

    static void Launch(GameObject target, Hashtable args, string kind, bool backFrom)
    {
        var t = target.AddComponent<iTween>();
        t.kind = kind;
        t.args = args;
        if (!backFrom) return;
        t.to = t.Read();
        t.from = t.Given(t.Read());
        t.Write(t.from);
        t.begun = true;
    }

    string Key(int axis) => kind == "fade" ? (axis == 0 ? "alpha" : "-") : "xyz".Substring(axis, 1);
    float Number(string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    float[] Given(float[] v)
    {
        for (int i = 0; i < 3; i++) v[i] = Number(Key(i), v[i]);
        return v;
    }

    float[] Read()
    {
        var a = GetComponent<Renderer>()?.material.color.a ?? 1;
        var v = kind == "move" ? (args["islocal"] is true ? transform.localPosition : transform.position)
            : kind == "fade" ? new Vector3(a, 0, 0) : transform.localScale;
        return new[] { v.x, v.y, v.z };
    }

    /// <summary>Writes the given axes only, so tweens of other axes or properties run beside it.</summary>
    void Write(float[] values)
    {
        var v = Read();
        for (int i = 0; i < 3; i++) if (args.ContainsKey(Key(i))) v[i] = values[i];
        var vector = new Vector3(v[0], v[1], v[2]);
        if (kind == "move" && args["islocal"] is true) transform.localPosition = vector;
        else if (kind == "move") transform.position = vector;
        else if (kind == "fade" && GetComponent<Renderer>() is Renderer r) r.material.color.a = v[0];
        else if (kind != "fade") transform.localScale = vector;
    }

    void Start() { startTime = Time.time; }

    void Update()
    {
        float elapsed = Time.time - startTime - Number("delay", 0), time = Number("time", 1);
        if (elapsed < 0) return;
        if (!begun)
        {
            begun = true;
            from = Read();
            to = kind == "punch" ? Read() : Given(Read());
            if (kind == "punch") punch = Given(new float[3]);
        }
        float p = time <= 0 ? 1 : Math.Min(1, elapsed / time), shake = (float)Math.Sin(p * 4 * Math.PI) * (1 - p);
        var now = new float[3];
        for (int i = 0; i < 3; i++) now[i] = to[i] + (from[i] - to[i]) * (1 - p) + punch[i] * shake;
        Write(now);
        if (p < 1) return;
        Destroy(this);
        if (args["oncomplete"] is string message) (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(message);
    }
}
