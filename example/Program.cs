using System;
using UnityEngine;

/// <summary>
/// Does the host's part for one level, as its scene would hold it: the UI with its pop-ups and
/// sounds, the in-game ads, the Player and the finish. The Player drives into the finish.
/// </summary>
public static class Program
{
    public static void Main()
    {
        GameObject canvas = new GameObject("Canvas");
        UIHelper ui = canvas.AddComponent<UIHelper>();
        ui.audioSource = canvas.AddComponent<AudioSource>();
        ui.btnClick = new AudioClip { name = "ButtonClick" };
        ui.success = new AudioClip { name = "LevelSuccess" };
        ui.gamePlay = new GameObject("GamePlayMusic").AddComponent<AudioSource>();
        ui.siren = new GameObject("Siren").AddComponent<AudioSource>();
        ui.successPopUp = new GameObject("SuccessPopUp");
        ui.successPopUp.SetActive(false);
        ui.failPopUp = new GameObject("FailPopUp");
        ui.failPopUp.SetActive(false);
        ui.audioListener = new GameObject("MainCamera");
        ui.audioListener.AddComponent<AudioListener>();
        new GameObject("InGamePlayAds").AddComponent<InGamePlayAds>();

        GameObject player = new GameObject("Player");
        player.tag = "Player";
        Collider playerCollider = player.AddComponent<Collider>();
        GameObject finish = new GameObject("Finish");
        finish.AddComponent<LevelComplere>();

        Engine.Step(0.02f);
        finish.SendMessage("OnTriggerEnter", playerCollider);
        for (int frame = 0; frame < 120; frame++)
        {
            Engine.Step(0.02f);
        }

        Console.WriteLine("Success pop-up shown: " + ui.successPopUp.activeSelf + "; time scale: " + Time.timeScale);
    }
}
