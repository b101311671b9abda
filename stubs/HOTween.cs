// A small working replacement for the HOTween library: tweens of Vector3 fields, eased out with a bounce.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween;

public enum EaseType { EaseOutBounce }

public class TweenParms {
    internal string name;
    internal Vector3 value;
    public TweenParms Prop(string name, Vector3 value) { this.name = name; this.value = value; return this; }
    public TweenParms Ease(EaseType type) => this;
}

public class HOTween : MonoBehaviour {
    static List<Func<bool>> tweens = new();

    public static void Init() => new GameObject("HOTween").AddComponent<HOTween>();

    public static void To(object target, float duration, TweenParms parms) {
        FieldInfo field = target.GetType().GetField(parms.name);
        Vector3 from = (Vector3)field.GetValue(target);
        float time = 0f;
        tweens.Add(() => {
            float t = (time += Time.deltaTime) / duration;
            field.SetValue(target, t >= 1f ? parms.value : from + (parms.value - from) * OutBounce(t));
            return t >= 1f;
        });
    }

    public void Update() => tweens.RemoveAll(advance => advance());

    // Half a parabola up to 1, then bounces of half-width h centred on 3 - 3h, at 2.75 units a tween.
    static float OutBounce(float t) {
        float x = 2.75f * t;
        float h = x < 1f ? 1f : x < 2f ? 0.5f : x < 2.5f ? 0.25f : 0.125f;
        x -= 3f - 3f * h;
        return x * x + 1f - h * h;
    }
}
