// Starts the game at its "MainMenu" level on the Unity stand-in: builds the menu's objects as the
// scene would, then plays it as a user would (Escape, No, Play) until "Gardening" is loaded.
using System;
using UnityEngine;
using UnityEngine.UI;

Player.Clear();
Application.LoadLevel("MainMenu");
Player.Frame();

new GameObject("Main Camera").AddComponent<Camera>();
var audio = new GameObject("Audio");
audio.SetActive(false);
var sounds = new AudioSource[16];
for (int i = 0; i < sounds.Length; i++) sounds[i] = new GameObject("sound " + i).AddComponent<AudioSource>();
audio.AddComponent<AudioScript>().sounds = sounds;
audio.SetActive(true);

var menu = new GameObject("mainController");
menu.SetActive(false);
var controller = menu.AddComponent<mainController>();
controller.exitBox = new GameObject("ExitBox");
controller.loadingScreen = new GameObject("LoadingScreen");
controller.loadingSilder = new GameObject("Slider").AddComponent<Slider>();
menu.SetActive(true);

void Show(string step) => Console.WriteLine($"{step}: level \"{Application.loadedLevelName}\", exit box {(controller.exitBox.activeSelf ? "shown" : "hidden")}, loading screen {(controller.loadingScreen.activeSelf ? "shown" : "hidden")}");

Player.Frame();
Show("Start");
Player.KeyUp(KeyCode.Escape);
Player.Frame();
Show("Escape released");
controller.NoQuit();
Show("No pressed");
controller.Play();
Show("Play pressed");
while (Application.loadedLevelName == "MainMenu")
{
    Player.Frame();
    if (Application.loadedLevelName == "MainMenu" && Math.Round(controller.loadingSilder.value * 20) % 40 == 0)
        Console.WriteLine($"Loading: slider at {controller.loadingSilder.value:0.00}");
}
Console.WriteLine($"Level \"{Application.loadedLevelName}\" loaded");
