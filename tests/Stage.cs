using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-in's scene is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Lays out the objects that a script looks up, and runs frames, as a scene and Unity would.
static class Stage
{
    public const float Frame = 1f / 60f;

    public static void New() => SceneManager.LoadScene("test");

    public static GameObject Obj(string name, float x = 0f, float y = 0f, GameObject parent = null, bool active = true)
    {
        var made = new GameObject(name);
        made.transform.parent = parent?.transform;
        made.transform.localPosition = new Vector3(x, y, 0f);
        made.SetActive(active);
        return made;
    }

    public static T Add<T>(string name, float x = 0f, float y = 0f) where T : Component, new() =>
        Obj(name, x, y).AddComponent<T>();

    public static RectTransform Point(string name, float x, float y) => Add<RectTransform>(name, x, y);

    // A collider that the scripts' triggers look for by tag.
    public static BoxCollider2D Target(string name, float x, float y, string tag)
    {
        BoxCollider2D target = Add<BoxCollider2D>(name, x, y);
        target.gameObject.tag = tag;
        return target;
    }

    // Where the player's finger is; the scripts read it through the main camera.
    public static void Pointer(float x, float y)
    {
        if (Camera.main == null)
        {
            Add<Camera>("Main Camera");
        }
        Input.mousePosition = new Vector3(x, y, 0f);
    }

    public static void Pointer(GameObject over) => Pointer(over.transform.position.x, over.transform.position.y);

    // The player touches a tool, which picks it up, and moves the finger to x, y. A touch on
    // another collider just before must leave the tool where it is.
    public static void Hold(GameObject tool, float x = 0f, float y = 0f)
    {
        Vector3 before = tool.transform.position;
        Pointer(GameObject.Find("bystander") ?? Add<BoxCollider2D>("bystander", 100f, 100f).gameObject);
        Frames(2);
        Assert.Equal(before, tool.transform.position);
        Pointer(tool);
        Frames(1);
        Pointer(x, y);
    }

    public static float Alpha(string name) => GameObject.Find(name).GetComponent<Image>().color.a;

    public static void Frames(int count, float deltaTime = Frame)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Step(deltaTime);
        }
    }

    public static void Run(float seconds) => Frames((int)Math.Round(seconds / Frame));

    public static string Capture(Action action)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
