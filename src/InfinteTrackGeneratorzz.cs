using UnityEngine;

/// <summary>
/// Lays the endless road: each call puts a new piece, picked from RoadPrefabs, at the end of the
/// last one, RoadLength ahead along its forward axis.
/// </summary>
public class InfinteTrackGeneratorzz : MonoBehaviour
{
    public GameObject[] RoadPrefabs;
    public Transform LastRoad;
    public float RoadLength = 100f;

    public void NextRoadIns()
    {
        GameObject road = Instantiate(RoadPrefabs[Random.Range(0, RoadPrefabs.Length)], LastRoad.position + LastRoad.forward * RoadLength, LastRoad.rotation);
        LastRoad = road.transform;
    }
}
