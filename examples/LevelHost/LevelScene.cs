using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the level scene as Unity would load it: a GameManagerzz whose every inspector field holds
/// an object of its type, 30 spawn points, one player car prefab, the enemy health bar tagged
/// EnemyHealthbar, the siren tagged Sirenn and an AudioSource. Panels, dialogues, tracks and level
/// objects start off; the HUD buttons and the siren start on.
/// </summary>
public static class LevelScene
{
    static readonly string[] StartOn = { "GamePlayButtons", "ControlsButtons", "TimerButton", "GameScoreButton", "DriftBUTTON", "SirenSounddd" };

    public static GameManagerzz Build()
    {
        GameObject host = new GameObject("GameManager");
        host.SetActive(false);
        host.AddComponent<AudioSource>();
        GameManagerzz manager = host.AddComponent<GameManagerzz>();

        foreach (FieldInfo field in typeof(GameManagerzz).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type type = field.FieldType;
            object value = null;
            if (type == typeof(GameObject))
            {
                GameObject go = new GameObject(field.Name);
                go.SetActive(StartOn.Contains(field.Name));
                if (field.Name == "SirenSounddd") go.tag = "Sirenn";
                value = go;
            }
            else if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = new GameObject(field.Name);
                if (field.Name == "Healthbar") go.tag = "EnemyHealthbar";
                value = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
            }
            else if (type == typeof(Sprite)) value = new Sprite { name = field.Name };
            else if (type == typeof(AudioClip)) value = new AudioClip { name = field.Name };
            else if (field.Name == "PlayerInsPoint")
                value = Enumerable.Range(0, 30).Select(i =>
                {
                    GameObject point = new GameObject("PlayerInsPoint" + i);
                    point.transform.position = new Vector3(i * 10f, 0f, 0f);
                    point.transform.rotation = Quaternion.Euler(0f, i, 0f);
                    return point;
                }).ToArray();
            else if (field.Name == "PlayerCars") value = new[] { PlayerCar() };
            if (value != null) field.SetValue(manager, value);
        }

        host.SetActive(true);
        return manager;
    }

    /// <summary>The player car prefab: body, physics and the paint from the saved colour.</summary>
    static GameObject PlayerCar()
    {
        GameObject car = new GameObject("PlayerCar");
        car.SetActive(false);
        car.AddComponent<Rigidbody>();
        car.AddComponent<RCC_CarControllerV3>();
        Renderer body = car.AddComponent<Renderer>();
        CarMattGetterScript paint = car.AddComponent<CarMattGetterScript>();
        paint.mats = new[] { body };
        paint.ColorMat = Enumerable.Range(1, 8).Select(i => new Material { name = "ColorMat_" + i }).ToArray();
        PlayerLoop.Prefab(car);
        return car;
    }
}
