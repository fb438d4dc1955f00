/*
 * Tests the two tyre pickers (pad, pad1) and the five tiree choice buttons. Row lays out five
 * objects per picker, with only the middle three shown, as the window the pickers scroll through.
 * The pickers share start and stop points, and the left_side and left2_side clicks pass control
 * from the first picker to the second and then to next_screen. Choice wires a tiree button by
 * field and method names through reflection. The chosen tyre is read from the static
 * TyresHandler.selectedTyre.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TyreTests
{
    public TyreTests() => Stage.New();

    /// <summary>
    /// Object i sits at y = i and is shown only for i from 1 to 3. For example, tyre0 is at y 0 and
    /// hidden, and tyre4 is at y 4 and hidden.
    /// </summary>
    static GameObject[] Row(string prefix) =>
        Enumerable.Range(0, 5).Select(i => Stage.Obj(prefix + i, 0f, i, active: i > 0 && i < 4)).ToArray();

    [Fact]
    public void PickersSlideInScrollAndHandOver()
    {
        GameObject[] tyres = Row("tyre");
        pad first = Stage.Add<pad>("pad");
        (first.t0, first.t1, first.t2, first.t3, first.t4) = (tyres[0], tyres[1], tyres[2], tyres[3], tyres[4]);
        (first.stop_pos, first.initial_pos) = (Stage.Point("stop", 1f, 0f), Stage.Point("start", 0f, 0f));
        (first.uperButton, first.lowerButton) = (Stage.Add<Button>("up"), Stage.Add<Button>("down"));
        // The second picker reuses the first picker's stop and start points, so both slide between
        // x 0 and x 1.
        pad1 second = Stage.Add<pad1>("pad1");
        GameObject[] others = Row("other");
        (second.t0, second.t1, second.t2, second.t3, second.t4) = (others[0], others[1], others[2], others[3], others[4]);
        (second.stop_pos, second.initial_pos) = (first.stop_pos, first.initial_pos);
        (second.uperButton, second.lowerButton) = (Stage.Add<Button>("up1"), Stage.Add<Button>("down1"));
        // next_screen starts hidden and is expected only once the second picker has left.
        second.next_screen = Stage.Obj("next_screen", active: false);
        Stage.Frames(1);

        // pad.instance is read only after a frame has run, so the first picker has started up by
        // then.
        pad.instance._start();
        Stage.Run(1f);
        // After 60 frames the first picker is at its stop, with 0.04 of tolerance, and the second
        // picker has not moved.
        Assert.InRange(first.transform.position.x, 1f, 1.04f);
        Assert.Equal(0f, second.transform.position.x);

        // Scrolling up shows tyre0 and hides tyre3. The expected y values for tyres 0 to 2 are 0,
        // 2 and 3.
        first.uperButton.onClick.Invoke();
        Assert.True(tyres[0].activeSelf);
        Assert.False(tyres[3].activeSelf);
        Assert.Equal(new[] { 0f, 2f, 3f }, tyres.Take(3).Select(t => t.transform.position.y));
        first.uperButton.onClick.Invoke();
        Assert.Equal(2f, tyres[1].transform.position.y);
        // Scrolling down reverses the window: tyre0 is hidden and tyre3 is shown again.
        first.lowerButton.onClick.Invoke();
        Assert.False(tyres[0].activeSelf);
        Assert.True(tyres[3].activeSelf);
        Assert.Equal(new[] { 0f, 0f, 2f }, tyres.Take(3).Select(t => t.transform.position.y));

        // left_side runs on a bare object with no fields set. Within one second the first picker
        // is back at x 0 or below, and by the next second the second picker has arrived.
        new GameObject("left").AddComponent<left_side>().ob_clk();
        Stage.Run(1f);
        Assert.True(first.transform.position.x <= 0f);
        Stage.Run(1f);
        Assert.InRange(second.transform.position.x, 1f, 1.04f);
        Assert.False(second.next_screen.activeSelf);
        // left2_side sends the second picker back and shows next_screen.
        new GameObject("left2").AddComponent<left2_side>().ob_clk();
        Stage.Run(1f);
        Assert.True(second.transform.position.x <= 0f);
        Assert.True(second.next_screen.activeSelf);
    }

    /// <summary>
    /// GetField finds a public instance field by name and SetValue stores tyre i in it. The
    /// returned action calls the named method with no arguments, so the button is built once and
    /// can be clicked later.
    /// </summary>
    static Action Choice<T>(GameObject on, GameObject[] tyres, string click) where T : MonoBehaviour, new()
    {
        T button = on.AddComponent<T>();
        string[] fields = { "t0", "new_t1", "new_t2", "new_t3", "new_t4" };
        for (int i = 0; i < fields.Length; i++)
        {
            typeof(T).GetField(fields[i]).SetValue(button, tyres[i]);
        }
        return () => typeof(T).GetMethod(click).Invoke(button, null);
    }

    /// <summary>
    /// tiree0's click method is "_on_click", while the other four use "on_clk". The order here
    /// matches tyre index 0 to 4.
    /// </summary>
    static Action[] Choices(GameObject on, GameObject[] tyres) => new[]
    {
        Choice<tiree0>(on, tyres, "_on_click"), Choice<tiree1>(on, tyres, "on_clk"), Choice<tiree2>(on, tyres, "on_clk"),
        Choice<tiree3>(on, tyres, "on_clk"), Choice<tiree4>(on, tyres, "on_clk"),
    };

    [Fact]
    public void TyreButtonsStoreTheChoiceOnlyOnTyreObject()
    {
        GameObject[] tyres = Row("t");
        // The buttons sit on an object named "Tyre_Object". Looping from last to first makes each
        // click change the stored choice: clicking button i sets selectedTyre to i + 1 and leaves
        // only tyre i shown.
        Action[] chosen = Choices(Stage.Obj("Tyre_Object"), tyres);
        for (int i = chosen.Length - 1; i >= 0; i--)
        {
            chosen[i]();
            Assert.Equal(i + 1, TyresHandler.selectedTyre);
            Assert.Equal(Enumerable.Range(0, 5).Select(j => j == i), tyres.Select(t => t.activeSelf));
        }
        // Buttons on "Preview" still switch which tyre is shown, but selectedTyre keeps the 1 left
        // by the loop's last step.
        Action[] preview = Choices(Stage.Obj("Preview"), tyres);
        preview[3]();
        Assert.Equal(1, TyresHandler.selectedTyre);
        Assert.Equal(Enumerable.Range(0, 5).Select(j => j == 3), tyres.Select(t => t.activeSelf));
    }
}
