/*
 * Reads the saved color index for the car index stored under BikeSelDB, then applies that material
 * to every listed renderer.
 */
using UnityEngine;

public class CarMattGetterScript : MonoBehaviour
{
    public Renderer[] mats;
    public Material[] ColorMat;
    int colorno;
    public void SetColor(int no)
    {
        for (int i=0;i<mats.Length;i++)
        mats[i].material = ColorMat[no];
    }

    void OnEnable()
    {
        colorno = PlayerPrefs.GetInt("Car" + PlayerPrefs.GetInt("BikeSelDB") + "ColorDB");
        SetColor(colorno);
    }
}
