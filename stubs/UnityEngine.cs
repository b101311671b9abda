// A plain stand-in for the Unity engine: only what the scripts, the example and the tests call.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public struct Vector2 {
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
}

public struct Vector3 {
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 zero => new(0, 0, 0);
    public static Vector3 one => new(1, 1, 1);
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
}

public struct Color {
    public float r, g, b, a;
    public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    public static Color white => new(1, 1, 1, 1);
}

public static class Time { public static float deltaTime; }

public class GameObject {
    public static List<GameObject> all = new();
    public string name;
    public int layer;
    public bool activeSelf = true;
    public Transform transform = new();
    List<Component> components = new();

    public GameObject(string name) { this.name = name; all.Add(this); }
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

    public T AddComponent<T>() where T : Component, new() {
        T component = new T { gameObject = this };
        components.Add(component);
        Call(component, "Awake");
        return component;
    }

    public static void RunFrame(float deltaTime) {
        Time.deltaTime = deltaTime;
        foreach (GameObject gameObject in all.ToArray()) {
            if (gameObject.activeSelf) {
                gameObject.components.ForEach(c => Call(c, "Update"));
            }
        }
    }

    static void Call(Component component, string method) => component.GetType().GetMethod(method)?.Invoke(component, null);
}

public class Component {
    public GameObject gameObject;
    public string name => gameObject.name;
    public Transform transform => gameObject.transform;
    public Renderer renderer => GetComponent<Renderer>();
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }
public class Camera : Component { }
public class Collider : Component { }
public class Renderer : Component { public Material material = new(); }
public class AudioLowPassFilter : Component { public float cutoffFrequency; }

public class ParticleSystem : Component {
    public Color startColor = Color.white;
    public float startSpeed;
    /// <summary>
    /// Clear does nothing in this stub, unlike Unity, where it removes the system's live particles.
    /// </summary>
    public void Clear() { }
}

public struct RaycastHit { public Collider collider; }

public class Transform {
    /// <summary>
    /// forward is a plain field here, not normalised and not tied to the rotation, unlike Unity,
    /// where setting it turns the transform; Rotate just adds to eulerAngles, which are not wrapped
    /// into 0–360 as Unity's are.
    /// </summary>
    public Vector3 position, eulerAngles, localScale = Vector3.one, forward;
    public void Rotate(Vector3 angles) => eulerAngles = eulerAngles + angles;
}

public class Material {
    Dictionary<string, Vector2> offsets = new();
    public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
    public void SetTextureOffset(string name, Vector2 offset) => offsets[name] = offset;
    public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
}

public static class Physics {
    // Each collider is a sphere of radius 0.5 around its object's position.
    public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit) {
        // Colliders on every layer can be hit here, unlike Unity's default mask, which skips the
        // Ignore Raycast layer.
        hit = default;
        Vector3 line = end - start;
        float nearest = 2f;
        foreach (GameObject gameObject in GameObject.all) {
            Collider collider = gameObject.GetComponent<Collider>();
            if (collider != null && gameObject.activeSelf) {
                Vector3 toCenter = collider.transform.position - start;
                float along = Math.Clamp(Vector3.Dot(toCenter, line) / Vector3.Dot(line, line), 0f, 1f);
                Vector3 miss = toCenter - line * along;
                if (Vector3.Dot(miss, miss) <= 0.25f && along < nearest) {
                    nearest = along;
                    hit.collider = collider;
                }
            }
        }
        return hit.collider != null;
    }
}

public static class LayerMask {
    static string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "IgnoredByTopCam" };
    public static int NameToLayer(string name) => Array.IndexOf(names, name);
}
