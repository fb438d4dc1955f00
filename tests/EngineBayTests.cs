/*
 * Runs the engine-bay tools one after another, with each test laying out only the pieces it needs:
 * eight oil pipes, four wires, the cleaner, the petrol nozzle, and the wheel tool with its picker.
 * Each tool slides in towards its stop point, is dragged onto a tagged target, lands at its fix
 * point and sets the next tool moving, while the hint images (point1 to point5, and pin) go from
 * alpha 1 to 0. Where a test leaves out the tool that would come before, it calls _Start on the
 * static instance itself.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EngineBayTests
{
    /// <summary>
    /// These are the drag box corners given to every tool; the parked pointer and all tool
    /// positions lie inside them.
    /// </summary>
    readonly RectTransform topLeft;
    readonly RectTransform bottomRight;

    public EngineBayTests()
    {
        Stage.New();
        topLeft = Stage.Point("topleft", -50f, 50f);
        bottomRight = Stage.Point("bottomright", 50f, -50f);
        for (int i = 1; i <= 5; i++)
        {
            Stage.Add<Image>("point" + i);
        }
        Stage.Pointer(-40f, -40f);
    }

    // A draggable tool as the scene has it: its collider, where it stops sliding in, where it
    // snaps to, and the box that holds it while dragged.
    T Tool<T>(string name, float x, float y, float stop, float slotX, float slotY) where T : MonoBehaviour, new()
    {
        T tool = Stage.Add<T>(name, x, y);
        tool.gameObject.AddComponent<BoxCollider2D>();
        // With dynamic, this one helper can set these fields by name on any tool class; a class
        // that lacks one of them fails at run time with a RuntimeBinderException.
        dynamic fields = tool;
        fields.stop_point = Stage.Point(name + " stop", stop, y);
        fields.fix_point = Stage.Point(name + " slot", slotX, slotY);
        fields.topleft = topLeft;
        fields.bottomright = bottomRight;
        return tool;
    }

    // Oil pipes 1-4 slide in from the left; 5-8 from the right, turned about y. Each slot lies on
    // the near side of its stop point, so that the snap does not slide the piece back.
    MonoBehaviour[] Pipes()
    {
        // fix_point3 at x 5 takes pipes 1-4, which are dragged to (5, 0); fix_point5 at x 12 takes
        // pipes 5-8, which are dragged to (12, 0).
        Stage.Target("fix_point3", 5f, 0f, "Respawn");
        Stage.Target("fix_point5", 12f, 0f, "Respawn");
        MonoBehaviour[] pipes =
        {
            Tool<oil_pipe>("pipe", -2f, -1f, 0f, 10f, -1f), Tool<oil_pipe2>("pipe2", -2f, -2f, 0f, 10f, -2f),
            Tool<oil_pipe3>("pipe3", -2f, -3f, 0f, 10f, -3f), Tool<oil_pipe4>("pipe4", -2f, -4f, 0f, 10f, -4f),
            Tool<oil_pipe5>("pipe5", 20f, -1f, 15f, 14f, -6f), Tool<oil_pipe6>("pipe6", 20f, -2f, 15f, 14f, -7f),
            Tool<oil_pipe7>("pipe7", 20f, -3f, 15f, 14f, -8f), Tool<oil_pipe8>("pipe8", 20f, -4f, 15f, 14f, -9f),
        };
        foreach (MonoBehaviour pipe in pipes.Skip(4))
        {
            // With y at 180°, Transform.Translate turns an x step into -x (cos 180° = -1), so
            // these pipes are seen to move from 20 down to their stop at 15.
            pipe.transform.eulerAngles = new Vector3(0f, 180f, 0f);
        }
        return pipes;
    }

    MonoBehaviour[] Wires()
    {
        Stage.Target("fix_wire", 5f, 10f, "G");
        return new MonoBehaviour[]
        {
            Tool<wire>("wire", -2f, 5f, 0f, 10f, 5f), Tool<wire2>("wire2", -2f, 6f, 0f, 10f, 6f),
            Tool<wire3>("wire3", -2f, 7f, 0f, 10f, 7f), Tool<wire4>("wire4", -2f, 8f, 0f, 10f, 8f),
        };
    }

    cleaner Cleaner()
    {
        cleaner tool = Tool<cleaner>("cleaner", -2f, 15f, 0f, 0f, 0f);
        // Adding a RectTransform swaps out the target's Transform but keeps its position, so
        // limit_point stays at (5, 15).
        tool.limit_point = Stage.Target("limit_point", 5f, 15f, "GameController").gameObject.AddComponent<RectTransform>();
        tool.exceed_point = Stage.Point("exceed_point", 6f, 15f);
        tool.return_pos = Stage.Point("return_pos", 5f, 16f);
        Stage.Add<waste_oil>("waste_oil", 4f, 14f).gameObject.AddComponent<Rigidbody2D>().gravityScale = 0f;
        return tool;
    }

    pertol_pipe Petrol()
    {
        pertol_pipe nozzle = Tool<pertol_pipe>("petrol", 20f, 20f, 15f, 8f, 20f);
        Stage.Target("close_petrol", 10f, 20f, "check");
        nozzle.petrol_initial = Stage.Point("petrol_initial", 9f, 20f);
        nozzle.open_petrol = Stage.Obj("open_petrol", active: false);
        nozzle.next_scen = Stage.Obj("next_scen", active: false);
        return nozzle;
    }

    // The player touches one tool and drags it onto a target.
    static void Drag(GameObject tool, float x, float y)
    {
        Stage.Hold(tool, x, y);
        Stage.Frames(3);
    }

    // The player drags the pieces one by one; taking one leaves the others where they wait.
    static void DragEach(IEnumerable<MonoBehaviour> pieces, float x, float y)
    {
        MonoBehaviour[] tools = pieces.ToArray();
        for (int i = 0; i < tools.Length; i++)
        {
            // These are the positions of the pieces not yet dragged; they must be unchanged half a
            // second after each drag.
            Vector3[] waiting = tools.Skip(i + 1).Select(t => t.transform.position).ToArray();
            Drag(tools[i].gameObject, x, y);
            Stage.Run(0.5f);
            Assert.Equal(waiting, tools.Skip(i + 1).Select(t => t.transform.position));
        }
    }

    /// <summary>
    /// Vector3 == counts points less than 1e-5 apart as equal, so a float-sized miss at the slot
    /// still passes.
    /// </summary>
    static bool AtSlot(MonoBehaviour tool) => tool.transform.position == ((dynamic)tool).fix_point.position;

    [Fact]
    public void OilPipesSnapInPlaceAndStartTheWires()
    {
        MonoBehaviour[] pipes = Pipes();
        MonoBehaviour[] wires = Wires();
        // After one second, pipes 1-4 have moved from x -2 to within 0.06 of their stop at 0,
        // while pipes 5-8 still wait at 20.
        Stage.Run(1f);
        Assert.All(pipes.Take(4), p => Assert.InRange(p.transform.position.x, 0f, 0.06f));
        Assert.All(pipes.Skip(4), p => Assert.Equal(20f, p.transform.position.x));
        Assert.Equal(1f, Stage.Alpha("point1"));
        Stage.Run(0.5f);
        Assert.InRange(pipes[0].transform.position.x, 0f, 0.06f);

        DragEach(pipes.Take(4), 5f, 0f);
        Assert.All(pipes.Take(4), p => Assert.True(AtSlot(p)));
        Assert.Equal(0f, Stage.Alpha("point1"));
        Assert.False(GameObject.Find("fix_point3").GetComponent<Collider2D>().enabled);

        // Only now do pipes 5-8 slide in and end near 15; the wires stay at -2 until the second
        // group is placed.
        Stage.Run(2f);
        Assert.All(pipes.Skip(4), p => Assert.InRange(p.transform.position.x, 14.94f, 15f));
        Assert.Equal(1f, Stage.Alpha("point2"));
        Assert.All(wires, w => Assert.Equal(-2f, w.transform.position.x));
        DragEach(pipes.Skip(4), 12f, 0f);
        Assert.All(pipes, p => Assert.True(AtSlot(p)));
        Assert.Equal(0f, Stage.Alpha("point2"));
        Assert.All(wires, w => Assert.True(w.transform.position.x > -2f));
    }

    [Fact]
    public void WiresSnapInPlaceAndStartTheCleaner()
    {
        MonoBehaviour[] wires = Wires();
        cleaner tool = Cleaner();
        Stage.Frames(1);
        // No pipes exist in this test, so after the first frame each wire's static instance is
        // started by hand.
        wire.instance._Start();
        wire2.instance._Start();
        wire3.instance._Start();
        wire4.instance._Start();
        Stage.Run(1f);
        Assert.Equal(1f, Stage.Alpha("point3"));

        DragEach(wires, 5f, 10f);
        Assert.All(wires, w => Assert.True(AtSlot(w)));
        Assert.Equal(0f, Stage.Alpha("point3"));
        Assert.True(tool.transform.position.x > -2f);
    }

    [Fact]
    public void CleanerStrokesEightTimesShovesTheOilAndStartsThePetrol()
    {
        cleaner tool = Cleaner();
        pertol_pipe nozzle = Petrol();
        Rigidbody2D oil = GameObject.Find("waste_oil").GetComponent<Rigidbody2D>();
        Stage.Frames(1);
        cleaner.instance._Start();
        Stage.Run(1.5f);
        Assert.InRange(tool.transform.position.x, 0f, 0.04f);
        Assert.Equal(1f, Stage.Alpha("point4"));

        Drag(tool.gameObject, 5f, 15f);
        Assert.Equal(0f, Stage.Alpha("point4"));
        Stage.Run(1.5f);
        // Halfway through, the oil is still held and the cleaner is not back. By 3 s the oil's
        // gravity is on, it has moved past x 5 from its start at 4, the cleaner is at return_pos,
        // and the nozzle has left x 20.
        Assert.Equal(0f, oil.gravityScale);
        Assert.NotEqual(tool.return_pos.position, tool.transform.position);
        Stage.Run(1.5f);
        Assert.Equal(1f, oil.gravityScale);
        Assert.True(oil.transform.position.x > 5f);
        Assert.Equal(tool.return_pos.position, tool.transform.position);
        Assert.True(nozzle.transform.position.x < 20f);
    }

    [Fact]
    public void PetrolNozzleFillsForHundredFramesThenBacksOut()
    {
        pertol_pipe nozzle = Petrol();
        Stage.Frames(1);
        pertol_pipe.instance._Start();
        Stage.Run(3f);
        Assert.InRange(nozzle.transform.position.x, 14.96f, 15f);
        Assert.Equal(1f, Stage.Alpha("point5"));

        // Dragging onto close_petrol at (10, 20) lands the nozzle at its slot at x 8 and opens the
        // petrol.
        Drag(nozzle.gameObject, 10f, 20f);
        Assert.True(AtSlot(nozzle));
        Assert.True(nozzle.open_petrol.activeSelf);
        // The drag's 3 frames plus these 98 keep the nozzle at the slot; five frames more and it
        // has left x 8 with the petrol closed.
        Stage.Frames(98);
        Assert.True(AtSlot(nozzle));
        Assert.Equal(0f, Stage.Alpha("point5"));
        Stage.Frames(5);
        Assert.True(nozzle.transform.position.x > 8f);
        Assert.False(nozzle.open_petrol.activeSelf);
        Assert.False(nozzle.next_scen.activeSelf);
        Stage.Run(1.5f);
        Assert.True(nozzle.transform.position.x >= 9f);
        Assert.True(nozzle.next_scen.activeSelf);
    }

    [Fact]
    public void WheelToolFitsTheTyreAndStartsThePicker()
    {
        // pin starts transparent, so its later alpha of 1 is not just the Image's default white.
        Stage.Add<Image>("pin").color = new Color(1f, 1f, 1f, 0f);
        gas tool = Tool<gas>("gas", -2f, 0f, 0f, 0f, 0f);
        Stage.Target("tiree", 5f, 0f, "GameController");
        tool.limit_point = Stage.Point("limit_point", 6f, 0f);
        tool.exceed_point = Stage.Point("exceed_point", 6.33f, 0f);
        tool.return_pos = Stage.Point("return_pos", 0f, 3f);
        tool.fit_tiree = Stage.Obj("fit_tiree", active: false);
        tool.fit_tiree2 = Stage.Obj("fit_tiree2", active: false);
        pad picker = Stage.Add<pad>("pad", -5f, 10f);
        (picker.stop_pos, picker.initial_pos) = (Stage.Point("stop_pos", -3f, 10f), Stage.Point("initial_pos", -5f, 10f));
        (picker.uperButton, picker.lowerButton) = (Stage.Add<Button>("up"), Stage.Add<Button>("down"));
        Stage.Run(1.5f);
        Assert.Equal(1f, Stage.Alpha("pin"));
        Assert.InRange(tool.transform.position.x, 0f, 0.04f);

        Drag(tool.gameObject, 5f, 0f);
        // The wheel tool stops at limit_point (6, 0), not at the tiree target at 5 where it was
        // dropped.
        Assert.Equal(tool.limit_point.position, tool.transform.position);
        Assert.Equal(0f, Stage.Alpha("pin"));
        // fit_tiree appears between 2.9 and 3.1 s after the drag, and by 3.3 s the tool has
        // reached exceed_point.
        Stage.Run(2.9f);
        Assert.False(tool.fit_tiree.activeSelf);
        Stage.Run(0.2f);
        Assert.True(tool.fit_tiree.activeSelf);
        Stage.Run(0.2f);
        Assert.Equal(tool.exceed_point.position, tool.transform.position);
        // fit_tiree2 follows between 6.0 and 6.3 s, and the picker waits at -5 until then; by 6.6
        // s the tool is back at return_pos and the picker is moving.
        Stage.Run(2.7f);
        Assert.False(tool.fit_tiree2.activeSelf);
        Assert.Equal(-5f, picker.transform.position.x);
        Stage.Run(0.3f);
        Assert.True(tool.fit_tiree2.activeSelf);
        Stage.Run(0.3f);
        Assert.Equal(tool.return_pos.position, tool.transform.position);
        Assert.True(picker.transform.position.x > -5f);
    }
}
