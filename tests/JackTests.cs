/*
 * Checks the jack's two-press sequence. It builds the named objects that OnClick finds on its own:
 * the dent overlays, the handle image and the click sound. It wires the stand, handle and point
 * fields directly, then presses twice. After each press it checks which parts are shown, where
 * stand3 ends up and when the pipe is freed. Timing is checked by running whole 1/60 s frames.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JackTests
{
    public JackTests() => Stage.New();

    [Fact]
    public void TwoPressesRaiseTheCarThenLetThePipeIn()
    {
        // Stage.Alpha finds these by name and reads their Image colour alpha, so each name must
        // exist exactly as the script expects.
        foreach (string dent in new[] { "dent0", "dent022", "dent03", "dent04", "handle_p" })
        {
            Stage.Add<Image>(dent);
        }
        AudioSource sound = Stage.Add<AudioSource>("btnSound");
        OnClick jack = Stage.Add<OnClick>("Jack");
        jack.stand1 = Stage.Obj("stand1");
        jack.stand2 = Stage.Obj("stand2", active: false);
        jack.stand3 = Stage.Obj("stand3");
        jack.stand4 = Stage.Obj("stand4", active: false);
        jack.handle = Stage.Obj("handle");
        jack.handle1 = Stage.Obj("handle1", active: false);
        jack.point1 = Stage.Obj("point1", 2f, 1f).transform;
        jack.point4 = Stage.Obj("point4", 2f, 3f).transform;
        jack.pipe = Stage.Obj("pipe", active: false).AddComponent<pipe>();
        // One frame lets the script start up, after which the dent overlays are expected at alpha
        // 0.
        Stage.Frames(1);
        Assert.Equal(0f, Stage.Alpha("dent0"));
        Assert.Equal(0f, Stage.Alpha("dent04"));

        jack.OnClk();
        Assert.True(sound.isPlaying);
        Assert.True(jack.stand2.activeSelf);
        Assert.False(jack.stand1.activeSelf);
        // The first press puts stand3 on point1, so it ends up at (2, 1, 0).
        Assert.Equal(new Vector3(2f, 1f, 0f), jack.stand3.transform.position);
        Assert.True(jack.handle1.activeSelf);
        Assert.Equal(0f, Stage.Alpha("handle_p"));
        // 0.15 s rounds to 9 frames, and the handle is hidden by then. Another 0.1 s (6 frames,
        // 0.25 s in all) brings it back and hides handle1.
        Stage.Run(0.15f);
        Assert.False(jack.handle.activeSelf);
        Stage.Run(0.1f);
        Assert.True(jack.handle.activeSelf);
        Assert.False(jack.handle1.activeSelf);
        Assert.Equal(1f, Stage.Alpha("handle_p"));
        Assert.False(jack.pipe.fix);

        // The second press moves stand3 onto point4 at (2, 3) and frees the pipe through pipe.fix.
        jack.OnClk();
        Assert.True(jack.stand4.activeSelf);
        Assert.False(jack.stand2.activeSelf);
        Assert.Equal(new Vector3(2f, 3f, 0f), jack.stand3.transform.position);
        Assert.True(jack.pipe.fix);
        // After 18 more frames the handle is shown again and its overlay is back at alpha 0.
        Stage.Run(0.3f);
        Assert.True(jack.handle.activeSelf);
        Assert.Equal(0f, Stage.Alpha("handle_p"));
    }
}
