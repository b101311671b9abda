/*
 * Plays scripted gazes through Program.Main and checks the scene it leaves in Program's static
 * fields. Each test runs Play first, which resets the shared state so that every run starts from a
 * fresh scene.
 */
using UnityEngine;
using Xunit;
using static Program;

public class GameTests {

    static void Play(params string[] gazes) {
        // RunFrame updates every object in this list, so objects left over from an earlier run
        // would go on updating beside the new ones.
        GameObject.all.Clear();
        // selected is static, so a selection from an earlier run would otherwise carry over.
        Crosshair.selected = false;
        Main(gazes);
    }

    static bool Shown(int target) => targets[target].gameObject.activeSelf;

    [Fact]
    public void GazeOnStartShowsProgressThenStartsPlay() {
        Play("Start", "1.5");
        Assert.Equal(0.5f, targets[0].GetComponent<StartText>().time, 0.01f);
        Assert.Equal(0.5f, targets[0].particles.transform.localScale.x, 0.01f);
        Assert.Equal(crosshair.selectionColor, targets[0].particles.startColor);
        Assert.Equal(5000f, level.audioFilter.cutoffFrequency, 60f);

        // Looking away for six frames is expected to reset the progress and to open the filter
        // fully.
        Play("Start", "1.5", "Away", "0.1");
        Assert.Equal(0f, targets[0].GetComponent<StartText>().time);
        Assert.Equal(22000f, level.audioFilter.cutoffFrequency);

        Play("Start", "3.1");
        Assert.True(level.started && !Shown(0) && Shown(1) && Shown(2));
    }

    [Fact]
    public void RightAnswerKeepsTheTargetShape() {
        Play("Start", "3.1", "Cube", "1.6", "Sphere", "1");
        Assert.True(Crosshair.selected && Shown(1) && !Shown(2));
        // Layer 8 is "IgnoredByTopCam" in the stub's layer table.
        Assert.Equal(8, targets[1].gameObject.layer);
        Assert.Equal(1f, targets[1].transform.localScale.x);
        Assert.Equal(0.1f, targets[1].particles.transform.localScale.x, 0.001f);
    }

    [Fact]
    public void WrongAnswerHidesAllShapes() {
        Play("Start", "3.1", "Sphere", "1.6");
        Assert.True(Crosshair.selected && !Shown(1) && !Shown(2));
    }

    [Fact]
    public void OrbScrollsAndTurnsPerSecond() {
        // "Away" matches no target, so the camera looks up for 120 frames, and the expected
        // offsets of ±0.2 and turn of 2 degrees come to 0.1 and 1 per second.
        Play("Away", "2");
        Assert.Equal(0.2f, orb.renderer.material.mainTextureOffset.x, 0.001f);
        Assert.Equal(-0.2f, orb.renderer.material.GetTextureOffset("_Illum").x, 0.001f);
        Assert.Equal(2f, orb.transform.eulerAngles.y, 0.001f);
    }

}
