/*
 * Tests the networked parts on CourseScene: when RCC_PhotonDemo spawns a car, when it marks the
 * room ready, and how it returns to the menu. Also tests how the multiplayer car binds to the HUD
 * and camera, applies its saved colour, and handles completion and failure zones. Room sets up the
 * demo with three registered car prefabs and three spawn points before it activates. PhotonNetwork
 * fields and RCC_PhotonDemo.ReadyMultiPBool are static, so tests set them directly and restore
 * them where later tests would see them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MultiplayerTests : CourseScene
{
    /// <summary>
    /// PlayerPosDB 1 selects spawn point 1. The scene car gives a car to find before the network
    /// spawn replaces it.
    /// </summary>
    RCC_PhotonDemo Room(int bikeSel)
    {
        PlayerPrefs.SetInt("BikeSelDB", bikeSel);
        PlayerPrefs.SetInt("PlayerPosDB", 1);
        GameObject sceneCar = new GameObject("SceneCar");
        sceneCar.AddComponent<RCC_CarControllerV3>();
        sceneCar.transform.position = new Vector3(1f, 0f, 0f);

        GameObject demoObject = Inactive("Demo");
        RCC_PhotonDemo demo = demoObject.AddComponent<RCC_PhotonDemo>();
        demo.selectableVehicles = Enumerable.Range(0, 3).Select(i =>
        {
            GameObject prefab = Inactive("Car" + i);
            RCC_CarControllerV3 controller = prefab.AddComponent<RCC_CarControllerV3>();
            // Each prefab is registered under a resource path, which is where the demo's network
            // spawn loads it from.
            PlayerLoop.Prefab(prefab, "PhotonVehicles/Car" + i);
            return controller;
        }).ToArray();
        demo.spawnPointz = Enumerable.Range(0, 3).Select(i => new GameObject("Spawn" + i).transform).ToArray();
        // Spawn point i sits at z = 10i, so point 1 is at (0, 0, 10).
        foreach (Transform point in demo.spawnPointz) point.position = new Vector3(0f, 0f, 10f * demo.spawnPointz.ToList().IndexOf(point));
        demo.spawnPointz[1].rotation = Quaternion.Euler(0f, 45f, 0f);
        demo.spawnPoint = new GameObject("DefaultSpawn").transform;
        demoObject.SetActive(true);
        return demo;
    }

    static RCC_CarControllerV3[] Cars() { return Object.FindObjectsOfType<RCC_CarControllerV3>(); }

    [Fact]
    public void PhotonDemo_SpawnsTheChosenCarAtItsPlayerPosition()
    {
        PlayerPrefs.SetInt("MultiPlyerGameDB", 1);
        Room(3);
        // Spawning happens between 1.9 s and 2.1 s, and the spawned car replaces the scene car
        // rather than joining it.
        Run(1.9f);
        Assert.Equal("SceneCar", Assert.Single(Cars()).name);
        Run(0.2f);
        RCC_CarControllerV3 spawned = Assert.Single(Cars());
        // BikeSelDB 3 spawns Car2, while 0 and 1 both spawn Car0.
        Assert.Equal("Car2(Clone)", spawned.name);
        Assert.Equal(new Vector3(0f, 0f, 10f), spawned.transform.position);
        Assert.True(Quaternion.Euler(0f, 45f, 0f) == spawned.transform.rotation);

        foreach (int bikeSel in new[] { 0, 1 })
        {
            PlayerLoop.Reset();
            PlayerPrefs.SetInt("MultiPlyerGameDB", 1);
            Room(bikeSel);
            Run(2.1f);
            Assert.Equal("Car0(Clone)", Assert.Single(Cars()).name);
        }

        // Without MultiPlyerGameDB nothing is spawned, even after 3 s.
        PlayerLoop.Reset();
        Room(3);
        Run(3f);
        Assert.Equal("SceneCar", Assert.Single(Cars()).name);
    }

    [Fact]
    public void PhotonDemo_ReadyOnceTheMastersRoomHoldsTwoPlayers()
    {
        PlayerPrefs.SetInt("MultiPlyerGameDB", 1);
        Room(1);
        PhotonNetwork.playerList = new[] { new PhotonPlayer() };
        PhotonNetwork.isMasterClient = true;
        try
        {
            Run(0.1f);
            // The flag needs both conditions together: this client is master, and there are two
            // players.
            Assert.False(RCC_PhotonDemo.ReadyMultiPBool);
            PhotonNetwork.isMasterClient = false;
            PhotonNetwork.playerList = new[] { new PhotonPlayer(), new PhotonPlayer() };
            Run(0.1f);
            Assert.False(RCC_PhotonDemo.ReadyMultiPBool);
            PhotonNetwork.isMasterClient = true;
            Run(0.1f);
            Assert.True(RCC_PhotonDemo.ReadyMultiPBool);
            // The flag is not raised again once cleared, even though both conditions still hold.
            RCC_PhotonDemo.ReadyMultiPBool = false;
            Run(0.1f);
            Assert.False(RCC_PhotonDemo.ReadyMultiPBool);
        }
        finally
        {
            // The single-player list is restored because the static field outlives this test.
            PhotonNetwork.playerList = new[] { new PhotonPlayer() };
        }
    }

    [Fact]
    public void PhotonDemo_ButtonsAndLeavingGoBackToTheMenu()
    {
        var loads = new List<int>();
        SceneManager.sceneLoaded += (scene, mode) => loads.Add(scene.buildIndex);
        SceneManager.LoadScene(7);
        RCC_PhotonDemo demo = Room(1);
        demo.SelectVehicle(2);
        Assert.Equal(2, demo.selectedCarIndex);
        demo.RestartScene();
        demo.Quit();
        // Quit calls Application.Quit once and loads no scene.
        Assert.Equal(1, Application.quitCount);
        foreach (string message in new[] { "OnLeftRoom", "OnDisconnectedFromPhoton", "OnPhotonPlayerDisconnected", "OnFailedToConnectToPhoton" })
        {
            SceneManager.LoadScene(7);
            // Each of these four network callbacks sends the player back to scene 1.
            demo.SendMessage(message, new PhotonPlayer());
        }
        Assert.Equal(new[] { 7, 7, 7, 1, 7, 1, 7, 1, 7, 1 }, loads);
    }

    [Fact]
    public void MultiplayerCar_BindsTheSceneAndSendsItsColourToAll()
    {
        PlayerPrefs.SetInt("MultiPlyerGameDB", 1);
        PlayerPrefs.SetInt("BikeSelDB", 3);
        Material[] colors = Enumerable.Range(1, 8).Select(i => new Material { name = "ColorMat_" + i }).ToArray();
        Course(multiplayer: true);
        // The car is deactivated while the paint and colour components are attached, so they exist
        // before its startup runs.
        car.SetActive(false);
        Renderer paint = car.AddComponent<Renderer>();
        player.CarMattGetterScriptScript = car.AddComponent<CarMattGetterScript>();
        player.CarMattGetterScriptScript.mats = new[] { paint };
        player.CarMattGetterScriptScript.ColorMat = colors;
        car.SetActive(true);

        Assert.Same(car.transform, hud.target);
        Assert.Same(cam, player.RCC_CameraScriptt);
        Assert.Same(player.carFlames, nos.carFlames);
        PlayerPrefs.SetInt("Car3ColorDB", 6);
        // The first material is shown at first. By 0.5 s the colour saved under Car3ColorDB, where
        // 3 is BikeSelDB, is applied: index 6.
        Run(0.4f);
        Assert.Same(colors[0], paint.material);
        Run(0.1f);
        Assert.Same(colors[6], paint.material);
        hud.ParachteOpenBtn.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        Assert.True(player.Parachute_Car.activeSelf);
    }

    [Fact]
    public void MultiplayerComplete_CityEndAndLandingWithoutChuteAndLelReceived()
    {
        PlayerPrefs.SetInt("MultiPlyerGameDB", 1);
        Course(multiplayer: true);
        SceneManager.LoadScene(18);
        Run(0.1f);
        // Scene 18 is treated as the city end. Completing there freezes horizontal movement and
        // rotation and starts the fireworks.
        Enter("complete");
        Assert.True(player.CityLevelComplete);
        Assert.Equal(RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation, body.constraints);
        Assert.True(cam.FireworksGmobject.activeSelf);
        Assert.False(hud.LevelFailedPanel.activeSelf);

        SceneManager.LoadScene(5);
        cam.FireworksGmobject.SetActive(false);
        // In scene 5 the same zone counts as a successful landing, and all constraints freeze
        // about 2 s later.
        Enter("complete");
        Assert.True(player.LandingSuccessfullBool);
        Assert.False(player.LandingFailedBool);
        Assert.True(cam.FireworksGmobject.activeSelf);
        Run(2.1f);
        Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
        Assert.False(hud.LevelFailedPanel.activeSelf);

        // The "Lel" message alone is enough to show the failed panel.
        car.SendMessage("Lel");
        Assert.True(hud.LevelFailedPanel.activeSelf);
    }

    [Fact]
    public void RemoteCopy_CityCompleteAndFailedZoneLeaveThisPlayersSceneAlone()
    {
        PlayerPrefs.SetInt("MultiPlyerGameDB", 1);
        // A remote copy ignores the city completion but still records a failed landing and shows
        // the parachute button.
        Course(multiplayer: true, mine: false);
        SceneManager.LoadScene(18);
        Run(0.1f);
        Enter("complete");
        Assert.False(player.CityLevelComplete);
        Assert.False(cam.FireworksGmobject.activeSelf);
        Enter("failed");
        Assert.True(player.LandingFailedBool);
        Assert.True(hud.ParachteOpenBtnObjj.activeSelf);
    }
}
