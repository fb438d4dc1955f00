// The game's first scene, laid out as Unity would: one object with InitAds (the ad unit id from the
// first argument) and one with SplashSript, run at 60 frames a second until another scene loads.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

const float frame = 1f / 60f;
new GameObject("Ads").AddComponent<InitAds>()._AndriodID = args.Length > 0 ? args[0] : "interstitial-test";
new GameObject("Splash").AddComponent<SplashSript>();
string first = SceneManager.GetActiveScene().name;
float seconds = 0f;
while (SceneManager.GetActiveScene().name == first && seconds < 10f)
{
    Engine.Step(frame);
    seconds += frame;
}
Console.WriteLine(SceneManager.GetActiveScene().name == first
    ? $"No scene was loaded in {seconds:0.0} s"
    : $"Scene \"{SceneManager.GetActiveScene().name}\" loaded after {seconds:0.0} s");
