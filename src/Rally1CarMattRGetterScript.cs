/*
 * Applies a saved color index to every Renderer in mats and to slot MatNumber of this object's
 * Renderer; OnEnable reads the index from "Car{n}ColorDB", where n is the "BikeSelDB" value.
 */
using UnityEngine;
using UnityEngine.Networking;

public class Rally1CarMattRGetterScript : MonoBehaviour
{
    public Renderer[] mats;
    Material[] Thismats;
    public int MatNumber;
    public Material[] ColorMat;

    int colorno;

    public void SetColor(int no)
    {
        // The own-Renderer slot is rewritten once per entry in mats, so an empty mats array leaves
        // it unchanged.
        for (int i = 0; i < mats.Length; i++)
        {
            mats[i].material = ColorMat[no];
            Thismats = GetComponent<Renderer>().materials;
            Thismats[MatNumber] = ColorMat[no];
            this.gameObject.GetComponent<Renderer>().materials = Thismats;

        }
    }




    void OnEnable()
    {
        colorno = PlayerPrefs.GetInt("Car" + PlayerPrefs.GetInt("BikeSelDB") + "ColorDB");
        SetColor(colorno);

    }






}
