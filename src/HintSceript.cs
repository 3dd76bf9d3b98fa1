/*
 * Each time the object is enabled, picks one of four hints at random and writes it into HintText
 * in the language given by the saved LanguageSet integer. The choice is made in two stages:
 * Counter selects the hint, then the preference value selects its translation, with unlisted
 * values falling back to English. Nothing is cached, so every enable makes a fresh pick.
 */
using UnityEngine;
using UnityEngine.UI;

public class HintSceript : MonoBehaviour {

    /// <summary>
    /// Must be assigned before the object is enabled, since every branch writes to it.
    /// </summary>
    public Text HintText;
    /// <summary>
    /// Holds the random hint index, 0 to 3, and is only read inside OnEnable.
    /// </summary>
    int Counter;

    /// <summary>
    /// Runs on every enable, not only the first, so showing the panel again can give a different
    /// hint than last time.
    /// </summary>
    void OnEnable ()
    {
        // With integer arguments Random.Range excludes the upper bound, so Counter is 0, 1, 2 or 3
        // with equal chance.
        Counter = Random.Range(0,4);

        if (Counter == 0)
        {
            // The preference is read again in each test; values 0 and 5 give English, 1 Chinese, 2
            // German, 3 Spanish and 4 French, and an unset preference reads as 0, so it also gets
            // English.
            if (PlayerPrefs.GetInt("LanguageSet") == 0)
            {
                HintText.text = "Whenever car stucks press Reset button to reset the car.";
            }
            else if (PlayerPrefs.GetInt("LanguageSet") == 1)
            {
                HintText.text = "每当汽车卡住时，按“重置”按钮即可重置汽车。";
            }
            else if (PlayerPrefs.GetInt("LanguageSet") == 4)
            {
                HintText.text = "Chaque fois que la voiture est bloquée, appuyez sur le bouton de réinitialisation pour réinitialiser la voiture.";

            }
            else if (PlayerPrefs.GetInt("LanguageSet") == 2)
            {
                HintText.text = "Immer wenn das Auto hängen bleibt, drücken Sie die Reset-Taste, um das Auto zurückzusetzen.";

            }
            else if (PlayerPrefs.GetInt("LanguageSet") == 3)
            {
                HintText.text = "Siempre que el automóvil se atasque, presione el botón Restablecer para reiniciar el automóvil.";
            }
            else if (PlayerPrefs.GetInt("LanguageSet") == 5)
            {
                HintText.text = "Whenever car stucks press Reset button to reset the car.";
            }
            else
            {
                // Any other stored value, for example 6 or -1, reaches this English fallback,
                // whose wording refers to a bike.
                HintText.text = "Whenever bike stucks press Reset button to reset the bike.";
            }            
        }
        else if (Counter == 1)
        {
            if (PlayerPrefs.GetInt("LanguageSet") == 0)
            {
                HintText.text = "if any stunt difficult to pass try on another car or watch video to move to next checkpoint";
            }
            else if (PlayerPrefs.GetInt("LanguageSet") == 1)
            {
                HintText.text = "如果有任何特技难以通过，请尝试另一辆车或观看视频以移至下一个检查站";
            }
            else if (PlayerPrefs.GetInt("LanguageSet") == 4)
            {
                HintText.text = "si une cascade est difficile à réussir, essayez une autre voiture ou regardez une vidéo pour passer au prochain point de contrôle";

            }
            else if (PlayerPrefs.GetInt("LanguageSet") == 2)
            {
                HintText.text = "Wenn ein Stunt schwer zu überholen ist, probieren Sie ein anderes Auto aus oder schauen Sie sich ein Video an, um zum nächsten Kontrollpunkt zu gelangen";

            }
            else if (PlayerPrefs.GetInt("LanguageSet") == 3)
            {
                HintText.text = "si alguna acrobacia es difícil de pasar, pruebe con otro automóvil o vea un video para pasar al siguiente punto de control";
            }
            else if (PlayerPrefs.GetInt("LanguageSet") == 5)
            {
                HintText.text = "if any stunt difficult to pass try on another car or watch video to move to next checkpoint";
            }
            else
            {
                HintText.text = "if any stunt difficult to pass try on another car or watch video to move to next checkpoint";
            }            
        }
        // A plain if rather than else if, yet at most one block still runs, because Counter holds
        // one value that no block changes.
        if (Counter == 2)
        {
            if (PlayerPrefs.GetInt("LanguageSet") == 0)
            {
                HintText.text = "For successful landing car press brake button in air.";
            }
            else if (PlayerPrefs.GetInt("LanguageSet") == 1)
            {
                HintText.text = "为了成功着陆，请按下空气中的制动按钮。";
            }
            else if (PlayerPrefs.GetInt("LanguageSet") == 4)
            {
                HintText.text = "Pour réussir l'atterrissage, appuyez sur le bouton de frein dans l'air.";

            }
            else if (PlayerPrefs.GetInt("LanguageSet") == 2)
            {
                HintText.text = "Für eine erfolgreiche Landung drücken Sie die Bremstaste in der Luft.";

            }
            else if (PlayerPrefs.GetInt("LanguageSet") == 3)
            {
                HintText.text = "Para un aterrizaje exitoso, presione el botón del freno en el aire.";
            }
            else if (PlayerPrefs.GetInt("LanguageSet") == 5)
            {
                HintText.text = "For successful landing car press brake button in air.";
            }
            else
            {
                HintText.text = "For successful landing car press brake button in air.";
            }
        }
        // For example Counter 3 with LanguageSet 4 shows the French parachute text, while Counter
        // 3 with LanguageSet 7 shows the English one.
        if (Counter == 3)
        {
            if (PlayerPrefs.GetInt("LanguageSet") == 0)
            {
                HintText.text = "Open Parachute before landing to successfully complete the level";
            }
            else if (PlayerPrefs.GetInt("LanguageSet") == 1)
            {
                HintText.text = "降落前打开降落伞以成功完成关卡";
            }
            else if (PlayerPrefs.GetInt("LanguageSet") == 4)
            {
                HintText.text = "Ouvrez le parachute avant d'atterrir pour terminer le niveau avec succès";

            }
            else if (PlayerPrefs.GetInt("LanguageSet") == 2)
            {
                HintText.text = "Öffne den Fallschirm vor der Landung, um das Level erfolgreich abzuschließen";

            }
            else if (PlayerPrefs.GetInt("LanguageSet") == 3)
            {
                HintText.text = "Abra el paracaídas antes de aterrizar para completar con éxito el nivel.";
            }
            else if (PlayerPrefs.GetInt("LanguageSet") == 5)
            {
                HintText.text = "Open Parachute before landing to successfully complete the level";
            }
            else
            {
                HintText.text = "Open Parachute before landing to successfully complete the level";
            }            
        }
    }
}
