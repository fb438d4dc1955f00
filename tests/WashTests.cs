/*
 * Plays the wash level through its tool chain: spray, soap, rinse, blower, then the screw tool.
 * Each test runs the chain up to its own stage and checks that stage's end state. The constructor
 * lays the level out and runs one start-up frame. Progress shows in the local scale of marker
 * objects parked at (0, 20) and in which tools are shown or placed. The finger is driven through
 * Stage.Hold and Stage.Pointer, and the main camera appears with the first pointer move.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The wash level as its scene lays it out: the car (tagged "G") at the centre, the pipe coming in
// from the left turned about y with its spray "parani1", the soap and the blower below, the box
// and the screw tool above, and four dents around the car.
public class WashTests
{
    readonly GameObject car;
    readonly pipe hose;
    readonly sop soap;
    readonly wind blower;
    readonly Screw screw;
    readonly GameObject box;
    /// <summary>
    /// dust starts at 0.2 and must shrink below zero during the wash, while dust2 lasts until the
    /// rinse. drops and bubbles start at 0 and are expected to grow.
    /// </summary>
    readonly Transform[] dust;
    readonly Transform[] dust2;
    readonly Transform[] drops;
    readonly Transform[] bubbles;
    /// <summary>
    /// kichar starts at 3.9 by 12.5 and is expected to grow during the wash.
    /// </summary>
    readonly Transform kichar;

    /// <summary>
    /// Each named object is placed at (0, 20) and scaled evenly in x and y, and the results are
    /// returned in name order.
    /// </summary>
    static Transform[] Scaled(float scale, params string[] names) =>
        names.Select(name => Stage.Obj(name, 0f, 20f).transform).Select(t => { t.localScale = new Vector3(scale, scale, 1f); return t; }).ToArray();

    public WashTests()
    {
        // The scene is loaded first so that every object below goes into the fresh "test" scene.
        Stage.New();
        // A set unit id lets the interstitial shown after the wash reach the output.
        Stage.Add<InitAds>("Ads")._AndriodID = "unit";
        Stage.Add<Image>("pp");
        // The pipe and the soap get the same two corners.
        RectTransform topLeft = Stage.Point("topleft", -50f, 50f), bottomRight = Stage.Point("bottomright", 50f, -50f);
        dust = Scaled(0.2f, "dust", "dust4", "dust5", "dust6", "dust7");
        dust2 = Scaled(0.2f, "dust2", "dust3", "dust8");
        drops = Scaled(0f, "drop", "drop2", "drop3", "drop4", "drop5", "drop6", "drop7", "drop8");
        bubbles = Scaled(0f, "bubble", "bubble2", "bubble3", "bubble4", "bubble5", "bubble6");
        kichar = Stage.Obj("kichar", 0f, 20f).transform;
        kichar.localScale = new Vector3(3.9f, 12.5f, 1f);
        // The "water drop" system at (20, 20) is found by name below and handed to
        // partical_collision. It must have stopped by the end of the rinse.
        Stage.Add<ParticleSystem>("water drop", 20f, 20f);

        // The car's 4 by 2 collider at the origin is where the default Hold position of (0, 0)
        // lands. After the wash it is expected to be disabled.
        car = Stage.Target("car", 0f, 0f, "G").gameObject;
        car.GetComponent<BoxCollider2D>().size = new Vector2(4f, 2f);
        partical_collision washing = car.AddComponent<partical_collision>();

        hose = Stage.Add<pipe>("pipe", -8f, 0f);
        hose.gameObject.AddComponent<BoxCollider2D>();
        hose.transform.eulerAngles = new Vector3(0f, 180f, 0f);
        Stage.Obj("parani1", parent: hose.gameObject).AddComponent<ParticleSystem>();
        (hose.force, hose.topleft, hose.bottomright) = (20f, topLeft, bottomRight);
        (hose.initial_pos, hose.bjtpos, hose.poss) = (Stage.Point("initial_pos", -8f, 0f), Stage.Point("bjtpos", -6f, 0f), Stage.Point("poss", -8f, 8f));
        (washing.inactive, washing.water_drop) = (hose, GameObject.Find("water drop").GetComponent<ParticleSystem>());

        // sop_lastpos at x 10 is where the soap is expected to end up after the lather, at x 10 or
        // beyond.
        soap = Stage.Add<sop>("sop", -8f, -4f);
        soap.gameObject.AddComponent<BoxCollider2D>();
        (soap.force, soap.topleft, soap.bottomright, soap.dee_active) = (20, topLeft, bottomRight, hose);
        (soap.sop_lastpos, soap.box_point) = (Stage.Point("sop_lastpos", 10f, -4f), Stage.Point("box_point", -5f, 8f));
        // The soap and the pipe each hold the other, as dee_active and Sop.
        hose.Sop = soap;
        // The box starts at (-6, 8). The screw stage is expected to bring it back, shown, at poss
        // (-8, 8).
        box = Stage.Obj("Box", -6f, 8f);
        (soap.box, soap.front_box, soap.open_box) = (box, Stage.Obj("front_box", active: false), Stage.Obj("open_box", active: false));

        blower = Stage.Add<wind>("wind", -4f, -8f);
        blower.gameObject.AddComponent<BoxCollider2D>();
        blower.wind_pos = Stage.Point("wind_pos", -4f, -8f);
        // The blower is disabled here and is expected active after the rinse, through soap.wind.
        blower.gameObject.SetActive(false);
        soap.wind = blower.gameObject;

        screw = Stage.Add<Screw>("scrow", -8f, 6f);
        // The screw's collider starts disabled, and the blower stage is expected to enable it.
        screw.gameObject.AddComponent<BoxCollider2D>().enabled = false;
        (screw.screw_pos, screw.box, screw.Next_scene) = (Stage.Point("screw_pos", -8f, 6f), box, Stage.Obj("Next_scene", active: false));
        screw.gameObject.SetActive(false);
        soap.screw = screw.gameObject;
        // The four dents sit at (±3, ±3), each with its own tag, and their colliders start
        // disabled.
        string[] dents = { "dent", "dent2", "dent3", "dent4" }, tags = { "dentt", "dentt2", "dentt3", "dentt4" };
        float[] xs = { -3f, 3f, -3f, 3f }, ys = { 3f, 3f, -3f, -3f };
        for (int i = 0; i < 4; i++)
        {
            Stage.Target(dents[i], xs[i], ys[i], tags[i]).enabled = false;
            // The first dent is wider than tall, so each axis must shrink by its own step.
            GameObject.Find(dents[i]).transform.localScale = new Vector3(i == 0 ? 0.4f : 0.2f, 0.2f, 1f);
        }
        foreach (string overlay in new[] { "dent0", "dent022", "dent03", "dent04" })
        {
            // The overlays start transparent. Picking up the screw is expected to raise them to
            // alpha 1, and each visited dent is expected to clear its overlay.
            Stage.Add<Image>(overlay).color = new Color(1f, 1f, 1f, 0f);
        }
        // (-40, -40) is away from every tool, and this first pointer move also creates the main
        // camera.
        Stage.Pointer(-40f, -40f);
        Stage.Frames(1);
    }

    void Wash()
    {
        // The pipe is freed and given 18 frames before it is picked up and held over the car
        // centre.
        hose.Fix();
        Stage.Run(0.3f);
        Stage.Hold(hose.gameObject);
        Stage.Run(1.5f);
    }

    // Rubs the soap onto the car and off it again until it has had its last touch.
    void Lather()
    {
        // After pick-up the finger rests below the car at (0, -5). Eight rounds of 2 frames on the
        // car and 2 frames off it make 32 frames, followed by 60 more.
        Stage.Hold(soap.gameObject, 0f, -5f);
        for (int i = 0; i < 8; i++)
        {
            Stage.Pointer(0f, 0f);
            Stage.Frames(2);
            Stage.Pointer(0f, -5f);
            Stage.Frames(2);
        }
        Stage.Run(1f);
    }

    void Rinse()
    {
        Stage.Hold(hose.gameObject);
        // The rinse runs 300 frames with the pipe over the car.
        Stage.Run(5f);
    }

    void Blow()
    {
        Stage.Hold(blower.gameObject);
        // The blower runs for 180 frames over the car.
        Stage.Run(3f);
    }

    [Fact]
    public void SprayWashesTheDustThenTheSoapSlidesInAfterTheAd()
    {
        // Without a touch the pipe stays at x -8 through 30 frames.
        Stage.Run(0.5f);
        Assert.Equal(-8f, hose.transform.position.x);
        string output = Stage.Capture(Wash);
        // The spray must take dust below -0.01 on both axes, grow kichar to at least 4 by 12.61,
        // and grow every drop to at least 24.
        Assert.All(dust, d => Assert.True(d.localScale.x <= -0.01f && d.localScale.y <= -0.01f));
        Assert.True(kichar.localScale.x >= 4f && kichar.localScale.y >= 12.61f);
        Assert.All(drops, d => Assert.True(d.localScale.x >= 24f));
        Assert.False(GameObject.Find("parani1").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(hose.transform.position.x <= -8f);
        Assert.True(soap.transform.position.x > -6f);
        // Exactly one line of the captured output starts with "Interstitial shown".
        Assert.Single(output.Split('\n'), line => line.StartsWith("Interstitial shown"));
        Assert.False(car.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(1f, Stage.Alpha("pp"));
        // The bubbles are still at zero, because the soap has not touched the car yet.
        Assert.All(bubbles, b => Assert.Equal(0f, b.localScale.x));
    }

    [Fact]
    public void SoapFoamsTheCarThenLeavesAndHandsThePipeBack()
    {
        Wash();
        Lather();
        // After the lather every bubble is near height 2, within 0.01, and the drops are reset to
        // zero.
        Assert.All(bubbles, b => Assert.InRange(b.localScale.y, 1.99f, 2.01f));
        Assert.All(drops, d => Assert.Equal(new Vector3(0f, 0f, 0f), d.localScale));
        Assert.True(soap.transform.position.x >= 10f);
        Assert.False(car.GetComponent<BoxCollider2D>().enabled);
        // The pipe is expected back past x -6, and the car's collider is still off.
        Assert.True(hose.transform.position.x > -6f);
        Assert.Equal(1f, Stage.Alpha("pp"));
    }

    [Fact]
    public void RinseClearsTheFoamAndOpensTheBox()
    {
        Wash();
        Lather();
        Rinse();
        // The rinse takes dust2 below -0.0001, removes the foam, stops the water drop particles,
        // and swaps the box for its front and open parts.
        Assert.All(dust2, d => Assert.True(d.localScale.x <= -0.0001f));
        Assert.All(bubbles, b => Assert.True(b.localScale.x <= 0f && b.localScale.y <= 0f));
        Assert.False(GameObject.Find("water drop").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(hose.transform.position.x <= -8f);
        Assert.False(box.activeSelf);
        Assert.True(new[] { soap.front_box, soap.open_box, soap.screw, soap.wind }.All(o => o.activeSelf));
        Assert.Equal(1f, Stage.Alpha("pp"));
    }

    [Fact]
    public void BlowerDriesTheDropsThenArmsTheScrewTool()
    {
        Wash();
        Lather();
        Rinse();
        // The rinse leaves the drops larger than 1, and the blower must shrink at least one of
        // them to zero or below.
        Assert.All(drops, d => Assert.True(d.localScale.x > 1f));
        Blow();
        Assert.Contains(drops, d => d.localScale.x <= 0f);
        // The blower is expected back at wind_pos with its collider off, and the screw is enabled
        // at its (-8, 6) spot.
        Assert.Equal(blower.wind_pos.position, blower.transform.position);
        Assert.False(blower.GetComponent<BoxCollider2D>().enabled);
        Assert.True(screw.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(new Vector3(-8f, 6f, 0f), screw.transform.position);
    }

    [Fact]
    public void ScrewToolClearsEachDentThenTheNextSceneShows()
    {
        Wash();
        Lather();
        Rinse();
        Blow();
        // The screw is picked up and the finger stays at its spot. One more frame is expected to
        // show all four overlays at alpha 1.
        Stage.Hold(screw.gameObject, -8f, 6f);
        Stage.Frames(1);
        Assert.Equal(1f, Stage.Alpha("dent0"));
        Assert.Equal(1f, Stage.Alpha("dent04"));
        string[] dents = { "dent", "dent2", "dent3", "dent4" }, overlays = { "dent0", "dent022", "dent03", "dent04" };
        // The dents are visited in order for 30 frames each. Only the visited dent's overlay
        // clears, and every later overlay stays at alpha 1.
        for (int i = 0; i < 4; i++)
        {
            Assert.False(screw.Next_scene.activeSelf);
            Vector3 dent = GameObject.Find(dents[i]).transform.position;
            Stage.Pointer(dent.x, dent.y);
            Stage.Run(0.5f);
            Assert.Equal(0f, Stage.Alpha(overlays[i]));
            Assert.All(overlays.Skip(i + 1), overlay => Assert.Equal(1f, Stage.Alpha(overlay)));
        }
        // Another 30 frames let the screw finish: every dent collider is off, Next_scene is shown,
        // the tools are hidden, and the box is back at poss.
        Stage.Run(0.5f);
        Assert.All(dents, dent => Assert.False(GameObject.Find(dent).GetComponent<BoxCollider2D>().enabled));
        Assert.True(screw.Next_scene.activeSelf);
        Assert.Equal(screw.screw_pos.position, screw.transform.position);
        Assert.True(new[] { soap.front_box, soap.open_box, soap.screw, soap.wind }.All(o => !o.activeSelf));
        Assert.True(box.activeSelf);
        Assert.Equal(hose.poss.position, box.transform.position);
    }
}
