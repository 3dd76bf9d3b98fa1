// Stand-in for the multiplayer service (Photon): a game's server is not rebuilt here. The room
// holds this one client: an RPC to All runs the [PunRPC] method on this object's scripts, one to
// Others reaches no one. Instantiate and Destroy act on the local scene.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered, AllViaServer, AllBufferedViaServer }

[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute { }

public class PhotonPlayer { }

public struct PhotonMessageInfo
{
    public PhotonPlayer sender;
}

public class PhotonView : MonoBehaviour
{
    public bool isMine = true;

    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        if (target == PhotonTargets.Others || target == PhotonTargets.OthersBuffered) return;
        foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
        {
            MethodInfo m = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == methodName && x.IsDefined(typeof(PunRPC)));
            if (m != null) m.Invoke(script, parameters);
        }
    }
}

public static class PhotonNetwork
{
    public static bool isMasterClient = true;
    /// <summary>The players in the room; a host may fill it.</summary>
    public static PhotonPlayer[] playerList = { new PhotonPlayer() };

    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group)
    {
        return UnityEngine.Object.Instantiate((GameObject)Resources.Load(prefabName), position, rotation);
    }

    public static void Destroy(GameObject targetGo)
    {
        UnityEngine.Object.Destroy(targetGo);
    }
}
