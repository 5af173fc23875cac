// A small working replacement for the iTween tweening library: MoveBy, MoveAdd, RotateBy and
// ScaleTo run over frames as a component on the tweened object, with their ease, delay, loop and
// oncomplete message.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutSine, easeInOutExpo, easeInOutBack }
    public enum LoopType { none, pingPong }

    enum Kind { Move, Rotate, Scale }

    Kind kind;
    Hashtable args;
    Vector3 amount, from, to;
    bool relative, begun;
    float time, delay, elapsed;
    EaseType ease;
    LoopType loop;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, true); }
    public static void MoveAdd(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, true); }
    public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, true); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, false); }

    static void Launch(GameObject target, Hashtable args, Kind kind, bool relative)
    {
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.relative = relative;
        // For ScaleTo an axis left out becomes 0 here, so a missing x, y or z collapses that axis;
        // the real iTween keeps the object's current value on that axis.
        tween.amount = args.ContainsKey("scale") ? (Vector3)args["scale"] : new Vector3(Number(args, "x", 0), Number(args, "y", 0), Number(args, "z", 0));
        if (kind == Kind.Rotate) tween.amount = tween.amount * 360f;
        tween.time = Number(args, "time", 1);
        tween.delay = Number(args, "delay", 0);
        // A missing easetype gives linear here; the real iTween defaults to easeOutExpo.
        tween.ease = Choice(args, "easetype", EaseType.linear);
        tween.loop = Choice(args, "looptype", LoopType.none);
    }

    static float Number(Hashtable args, string key, float fallback)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    static T Choice<T>(Hashtable args, string key, T fallback) where T : struct
    {
        if (!args.ContainsKey(key)) return fallback;
        return args[key] is T value ? value : (T)Enum.Parse(typeof(T), args[key].ToString(), true);
    }

    Vector3 Value
    {
        get { return kind == Kind.Move ? transform.localPosition : kind == Kind.Rotate ? transform.localEulerAngles : transform.localScale; }
        set
        {
            if (kind == Kind.Move) transform.localPosition = value;
            else if (kind == Kind.Rotate) transform.localEulerAngles = value;
            else transform.localScale = value;
        }
    }

    void Update()
    {
        if (delay > 0) { delay -= Time.deltaTime; return; }
        if (!begun)
        {
            begun = true;
            from = Value;
            to = relative ? from + amount : amount;
        }
        elapsed += Time.deltaTime;
        float t = time <= 0 ? 1 : Mathf.Clamp(elapsed / time, 0, 1);
        Value = from + (to - from) * Ease(t);
        if (t < 1) return;
        if (loop == LoopType.pingPong)
        {
            var back = from;
            from = to;
            to = back;
            elapsed = 0;
            return;
        }
        Destroy(this);
        if (args.ContainsKey("oncomplete"))
        {
            var target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
            target.SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
        }
    }

    float Ease(float t)
    {
        switch (ease)
        {
            case EaseType.easeInOutSine: return (float)(-0.5 * (Math.Cos(Math.PI * t) - 1));
            case EaseType.easeInOutExpo:
                if (t <= 0 || t >= 1) return t;
                return t < 0.5f ? (float)(Math.Pow(2, 20 * t - 10) / 2) : (float)((2 - Math.Pow(2, -20 * t + 10)) / 2);
            case EaseType.easeInOutBack:
                const double c = 1.70158 * 1.525;
                return t < 0.5f ? (float)(Math.Pow(2 * t, 2) * ((c + 1) * 2 * t - c) / 2) : (float)((Math.Pow(2 * t - 2, 2) * ((c + 1) * (t * 2 - 2) + c) + 2) / 2);
            default: return t;
        }
    }
}
