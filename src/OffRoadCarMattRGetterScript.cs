/*
 * Paints material slot MatNumber of this object's Renderer with ColorMat[no]; on enable it applies
 * the saved color of the car index stored under "BikeSelDB".
 */
using UnityEngine;
using UnityEngine.Networking;

public class OffRoadCarMattRGetterScript : MonoBehaviour
{
    Material[] Thismats;
    public int MatNumber;
    public Material[] ColorMat;

    int colorno;

    public void SetColor(int no)
    {
        Thismats = GetComponent<Renderer>().materials;
        Thismats[MatNumber] = ColorMat[no];
        this.gameObject.GetComponent<Renderer>().materials = Thismats;

    }

    void OnEnable()
    {
        colorno = PlayerPrefs.GetInt("Car" + PlayerPrefs.GetInt("BikeSelDB") + "ColorDB");
        SetColor(colorno);

    }






}
