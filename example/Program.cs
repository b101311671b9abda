/*
 * Builds a scene of a camera carrying the crosshair, a level manager with a low-pass audio filter,
 * three gaze targets and an orb, then plays it from the arguments. The arguments come in pairs of
 * a target name and a number of seconds. For each pair the camera turns towards that target and
 * the scene runs that many 60 Hz frames, then the program prints the level's and every target's
 * state. The static fields hold the scene so callers can inspect it after Main returns.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds the level, then runs the gazes it is given.
/// </summary>
public class Program {

    public static Crosshair crosshair;
    public static LevelManager level;
    public static CrosshairTarget[] targets;
    public static Orb orb;

    public static void Main(string[] args) {
        GameObject camera = new("Camera");
        crosshair = camera.AddComponent<Crosshair>();
        crosshair.cam = camera.AddComponent<Camera>();
        crosshair.selectionColor = new(1f, 0.5f, 0f, 1f);
        level = new GameObject("Level").AddComponent<LevelManager>();
        level.audioFilter = level.gameObject.AddComponent<AudioLowPassFilter>();
        // Start sits at x 0, Cube at −2 and Sphere at 2, all five units ahead on z.
        targets = new[] { Target("Start", 0f), Target("Cube", -2f), Target("Sphere", 2f) };
        targets[0].gameObject.AddComponent<StartText>();
        level.startShape = targets[0].shape;
        level.answerShapes = new[] { targets[1].shape, targets[2].shape };
        // Passing true hides both answer shapes, so only Start is shown before play begins.
        level.HideAnswerShapes(true);
        // A separate object whose name, "Cube", is what HideAnswerShapes compares the answer
        // shapes' names against.
        level.targetShape = new("Cube");
        orb = new GameObject("Orb").AddComponent<Orb>();
        orb.gameObject.AddComponent<Renderer>();

        // A trailing argument without a duration is ignored.
        for (int i = 0; i + 1 < args.Length; i += 2) {
            CrosshairTarget gazed = Array.Find(targets, target => target.name == args[i]);
            // The camera stays at the origin, so a target's position is also the direction to it;
            // an unknown name looks straight up, at none of the targets.
            camera.transform.forward = gazed == null ? Vector3.up : gazed.transform.position;
            // Seconds round to the nearest frame: "1.5" gives 90.5, so 90 frames, and "0.1" gives
            // 6. The invariant culture parses "1.5" the same on any locale.
            for (int frame = (int)(float.Parse(args[i + 1], CultureInfo.InvariantCulture) * 60f + 0.5f); frame > 0; frame--) {
                GameObject.RunFrame(1f / 60f);
            }
            Console.WriteLine($"{args[i]} {args[i + 1]}s: started {level.started}, selected {Crosshair.selected}, progress {targets[0].GetComponent<StartText>().time:0.00}, cutoff {level.audioFilter.cutoffFrequency:0} Hz");
            foreach (CrosshairTarget target in targets) {
                Color color = target.particles.startColor;
                Console.WriteLine($"  {target.name}: shown {target.gameObject.activeSelf}, scale {target.transform.localScale.x:0.00}, layer {target.gameObject.layer}, particles {target.particles.transform.localScale.x:0.00} ({color.r}, {color.g}, {color.b})");
            }
        }
        Console.WriteLine($"Orb: offset {orb.renderer.material.mainTextureOffset.x:0.00}, glow {orb.renderer.material.GetTextureOffset("_Illum").x:0.00}, turned {orb.transform.eulerAngles.y:0.0} degrees");
    }

    /// <summary>
    /// The particle system lives on its own object, so its scale and colour change apart from the
    /// shape's.
    /// </summary>
    static CrosshairTarget Target(string name, float x) {
        GameObject shape = new(name);
        shape.transform.position = new(x, 0f, 5f);
        shape.AddComponent<Collider>();
        CrosshairTarget target = shape.AddComponent<CrosshairTarget>();
        target.particles = new GameObject(name + " particles").AddComponent<ParticleSystem>();
        target.shape = shape;
        return target;
    }

}
