/*
 * Draws each listed brake zone in the Scene view as a translucent red box, sized from its
 * BoxCollider.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("BoneCracker Games/Realistic Car Controller/AI/RCC AI Brake Zones Container")]
public class RCC_AIBrakeZonesContainer : MonoBehaviour {

    public List<Transform> brakeZones = new List<Transform>();

    private void OnDrawGizmos()
    {
        for (int i = 0; i < brakeZones.Count; i++)
        {
            // With the zone's local-to-world matrix, a cube drawn at zero follows the zone's
            // position, rotation and scale.
            Gizmos.matrix = brakeZones[i].transform.localToWorldMatrix;
            Gizmos.color = new Color(1f, 0f, 0, .25f);
            Vector3 boundsSize = brakeZones[i].GetComponent<BoxCollider>().size;
            Gizmos.DrawCube(Vector3.zero, boundsSize);
        }
    }

}
