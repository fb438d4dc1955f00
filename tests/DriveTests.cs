/*
 * Drives gari through the frame loop. After one frame the car and tyres hang under LastPanel. The
 * car then runs to stop1 with the Front body spinning at 200 and the first sign and comment on,
 * waits there with the wheels still, and finally passes stop2 with every sign, home and replay
 * showing. The second test checks how far pointer_script and pointr move their objects per frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DriveTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so Stage.New runs before every one of them.
    /// </summary>
    public DriveTests() => Stage.New();

    [Fact]
    public void CarDrivesPausesAndShowsHomeAndReplay()
    {
        // The 3 matches the TyerSet_3 object, whose Front body is the one checked for spin.
        TyresHandler.selectedTyre = 3;
        GameObject panel = Stage.Obj("LastPanel", 0f, 0f);
        GameObject car = Stage.Obj("carr", 5f, 5f);
        GameObject tyres = Stage.Obj("TyresParent", 5f, 4f);
        GameObject set = Stage.Obj("TyerSet_3", parent: tyres);
        Rigidbody2D front = Stage.Obj("Front", parent: set).AddComponent<Rigidbody2D>();
        gari drive = Stage.Add<gari>("Drive");
        drive.stop1_pos = Stage.Point("stop1", 1009f, 0f);
        drive.stop2_pos = Stage.Point("stop2", 1007f, 0f);
        (drive.signl, drive.signr, drive.signl1) = (Stage.Obj("signl", 1009.5f, active: false), Stage.Obj("signr", 1009.2f, active: false), Stage.Obj("signl1", 1008.5f, active: false));
        (drive.signr1, drive.signl2, drive.signr2) = (Stage.Obj("signr1", 1008.2f, active: false), Stage.Obj("signl2", 1007.5f, active: false), Stage.Obj("signr2", 1007.2f, active: false));
        (drive.boy_comrnt, drive.girl_comrnt, drive.girll) = (Stage.Obj("boy", active: false), Stage.Obj("girl", active: false), Stage.Obj("girll"));
        (drive.home, drive.replay) = (Stage.Obj("home", active: false), Stage.Obj("replay", active: false));
        Stage.Obj("back", parent: set).AddComponent<Rigidbody2D>();

        Stage.Frames(1);
        Assert.Same(panel.transform, car.transform.parent);
        Assert.Same(panel.transform, tyres.transform.parent);
        Stage.Run(0.25f);
        // Within a quarter second the car goes from x 5 to about 1009.5, where signl sits, so
        // signl is on while signr at 1009.2 is still off.
        Assert.InRange(car.transform.position.x, 1009.4f, 1009.6f);
        Assert.Equal(200f, front.angularVelocity);
        Assert.True(drive.signl.activeSelf);
        Assert.False(drive.signr.activeSelf);
        Assert.True(drive.boy_comrnt.activeSelf);

        Stage.Run(0.5f);
        Assert.InRange(car.transform.position.x, 1008.95f, 1009f);
        Assert.True(drive.girl_comrnt.activeSelf);
        Assert.Equal(0f, front.angularVelocity);
        // Five more seconds leave the car held at stop1 (x 1009) with home still hidden: this is
        // the pause.
        Stage.Run(5f);
        Assert.InRange(car.transform.position.x, 1008.95f, 1009f);
        Assert.False(drive.home.activeSelf);

        Stage.Run(2f);
        Assert.True(car.transform.position.x <= 1007f);
        Assert.True(new[] { drive.signr, drive.signl1, drive.signr1, drive.signl2, drive.signr2 }.All(s => s.activeSelf));
        Assert.False(drive.girll.activeSelf);
        Assert.True(drive.home.activeSelf);
        Assert.True(drive.replay.activeSelf);
        // Once the pause is over, no frame at another frame time stops the wheels or brings the comment back.
        for (int i = 0; i < 240; i++)
        {
            Stage.Frames(1, Stage.Frame / 2);
            Assert.False(drive.girl_comrnt.activeSelf);
            Assert.Equal(200f, front.angularVelocity);
        }
    }

    [Fact]
    public void HintsBobAndSwingByFrameCount()
    {
        Transform bob = Stage.Add<pointer_script>("hint").transform;
        Transform swing = Stage.Add<pointr>("hint2").transform;
        Stage.Frames(40, 0.25f);
        Assert.Equal(new Vector3(0f, 10f, 0f), bob.position);
        Assert.Equal(new Vector3(10f, 0f, 0f), swing.position);
        // Forty frames of 0.25 give y 10; the next 41 frames bring it down 10.25 to -0.25, and
        // pointr does the same along x.
        Stage.Frames(41, 0.25f);
        Assert.Equal(new Vector3(0f, -0.25f, 0f), bob.position);
        Assert.Equal(new Vector3(-0.25f, 0f, 0f), swing.position);
    }
}
