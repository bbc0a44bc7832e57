// Stand-in for the iTween asset-store package: a small tween component written from the callers
// in src/ (MoveBy, RotateBy, MoveTo with a Hash of arguments). Each call adds one iTween component
// to the object, and its Update runs the tween over game time (Time.deltaTime).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    enum Kind { MoveBy, RotateBy, MoveTo }

    Kind kind;
    Hashtable args;
    Vector3 amount;   // MoveBy: units, RotateBy: degrees, MoveTo: end position
    Vector3 from;     // MoveTo: start position
    Vector3 applied;  // MoveBy / RotateBy: the part of amount already applied
    string easeType;
    bool pingPong;
    float time = 1f;
    float delay;
    float elapsed;
    bool forward = true;
    bool started;

    /// <summary>
    /// Turns name, value, name, value... into a table. Names are kept in lower case.
    /// </summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i].ToString().ToLower()] = args[i + 1];
        return hash;
    }

    /// <summary>
    /// Moves by the "x", "y", "z" amounts (world units).
    /// </summary>
    public static void MoveBy(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.MoveBy);
    }

    /// <summary>
    /// Rotates by the "x", "y", "z" amounts in whole turns (0.25 = 90 degrees).
    /// </summary>
    public static void RotateBy(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.RotateBy);
    }

    /// <summary>
    /// Moves to the "x", "y", "z" position; an axis left out keeps its value.
    /// </summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.MoveTo);
    }

    static void Launch(GameObject target, Hashtable args, Kind kind)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.time = Number(args, "time", 1f);
        tween.delay = Number(args, "delay", 0f);
        tween.easeType = args.ContainsKey("easetype") ? args["easetype"].ToString() : "easeOutExpo";
        tween.pingPong = args.ContainsKey("looptype") && args["looptype"].ToString() == "pingPong";
    }

    static float Number(Hashtable args, string key, float fallback)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    void Begin()
    {
        started = true;
        if (kind == Kind.MoveTo)
        {
            from = transform.position;
            amount = new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
        }
        else
        {
            float scale = kind == Kind.RotateBy ? 360f : 1f;
            amount = new Vector3(Number(args, "x", 0f), Number(args, "y", 0f), Number(args, "z", 0f)) * scale;
        }
    }

    void Update()
    {
        if (delay > 0f)
        {
            delay -= Time.deltaTime;
            return;
        }
        if (!started)
            Begin();

        elapsed += Time.deltaTime;
        float t = time > 0f ? Mathf.Clamp(elapsed / time, 0f, 1f) : 1f;
        Apply(Ease(easeType, forward ? t : 1f - t));

        if (t >= 1f)
        {
            if (!pingPong)
            {
                Destroy(this);
                return;
            }
            // pingPong: turn round and play back, forever.
            elapsed = 0f;
            forward = !forward;
        }
    }

    void Apply(float e)
    {
        if (kind == Kind.MoveTo)
        {
            transform.position = from + (amount - from) * e;
            return;
        }
        // By-tweens apply only the change since the last frame, so other movement still adds up.
        Vector3 value = amount * e;
        Vector3 delta = value - applied;
        applied = value;
        if (kind == Kind.MoveBy)
            transform.position += delta;
        else
            transform.Rotate(delta.x, delta.y, delta.z);
    }

    static float Ease(string type, float t)
    {
        switch (type)
        {
            case "easeInOutExpo":
                if (t <= 0f) return 0f;
                if (t >= 1f) return 1f;
                if (t < 0.5f) return (float)Math.Pow(2, 20 * t - 10) / 2f;
                return (2f - (float)Math.Pow(2, -20 * t + 10)) / 2f;
            case "easeInOutBack":
                const float s = 1.70158f * 1.525f;
                if (t < 0.5f) return (2 * t) * (2 * t) * ((s + 1) * 2 * t - s) / 2f;
                float u = 2 * t - 2;
                return (u * u * ((s + 1) * u + s) + 2) / 2f;
            default: // easeOutExpo
                if (t >= 1f) return 1f;
                return 1f - (float)Math.Pow(2, -10 * t);
        }
    }
}
