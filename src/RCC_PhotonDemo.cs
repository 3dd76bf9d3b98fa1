/*
 * Runs a multiplayer car scene over Photon. When the PlayerPrefs key MultiPlyerGameDB equals 1,
 * Start picks the car index from BikeSelDB, and two seconds later Spawn creates a networked car at
 * the spawnPointz slot given by PlayerPosDB. On the master client, Update sets the static
 * ReadyMultiPBool once at least two players are in the room, and InitBool keeps this to a single
 * time. Photon callbacks log events, and leaving the room, disconnecting, a player leaving or a
 * failed connection all load scene index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[AddComponentMenu("BoneCracker Games/Realistic Car Controller/Photon/Demo Manager")]
public class RCC_PhotonDemo : MonoBehaviour {

    public RCC_CarControllerV3[] selectableVehicles;
    public Transform[] spawnPointz;

    public int selectedCarIndex = 0;
    public Transform spawnPoint;

    private bool InitBool = true;

    static public bool ReadyMultiPBool = false;

    public void SelectVehicle(int index){
        selectedCarIndex = index;
    }

    public void Awake() {

    }

    void Start () {

        // The flag is static, so it would otherwise keep its value across scene loads; resetting
        // it here starts each scene as not ready.
        ReadyMultiPBool = false;

        Debug.Log("Car Selectd Multiplayer:" + PlayerPrefs.GetInt("BikeSelDB"));          

        if (PlayerPrefs.GetInt ("MultiPlyerGameDB") == 1) {            

            ConnectToServer ();

        }      
      
    }
    void ConnectToServer(){

        print("Connecting To Photon Server");

        // BikeSelDB is read as one-based, so a stored 3 selects selectableVehicles[2]. A stored 0
        // also gives index 0, and a negative value leaves the current index unchanged.
        if(PlayerPrefs.GetInt("BikeSelDB") == 0){
            selectedCarIndex = 0;
        } else if(PlayerPrefs.GetInt("BikeSelDB") > 0){
            selectedCarIndex = PlayerPrefs.GetInt("BikeSelDB") - 1;
        }                          
        Invoke("SpwanCarsCall",2.0f);
    }

    void Update(){
        
        if (PlayerPrefs.GetInt ("MultiPlyerGameDB") == 1) {            

            if (PhotonNetwork.isMasterClient == true && InitBool == true) {

                if (PhotonNetwork.playerList.Length >= 2) {

                    ReadyMultiPBool = true;

                    InitBool = false;

                }

            }

        }

    }
    void SpwanCarsCall(){

        Spawn ();        
    }

    public void Spawn() {

        RCC_CarControllerV3[] cars = FindObjectsOfType<RCC_CarControllerV3>();

        Vector3 position = Vector3.zero;
        Quaternion rotation = Quaternion.identity;

        if (cars != null && cars.Length > 0) {

            foreach (RCC_CarControllerV3 car in cars) {

                if (car.canControl) {
                    position = car.transform.position;
                    rotation = car.transform.rotation;
                    break;
                }

            }

        }

        if (position == Vector3.zero) {
            position = spawnPoint.position;
            rotation = spawnPoint.rotation;
        }

        rotation.x = 0f;
        rotation.z = 0f;

        // Each locally controllable car is destroyed over the network before the new one is
        // created, so respawning replaces the player's existing car.
        for (int i = 0; i < cars.Length; i++) {
            if (cars[i].canControl) {
                PhotonNetwork.Destroy(cars[i].gameObject);
            }
        }

        // The prefab is requested by the path PhotonVehicles/ plus the selected vehicle's
        // GameObject name, so a prefab with that name must exist there. PlayerPosDB must be a
        // valid index into spawnPointz.
        PhotonNetwork.Instantiate(("PhotonVehicles/" + selectableVehicles[selectedCarIndex].gameObject.name), spawnPointz[PlayerPrefs.GetInt("PlayerPosDB")].position, spawnPointz[PlayerPrefs.GetInt("PlayerPosDB")].rotation, 0);

    }

    public void RestartScene() {

        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

    }

    public void Quit() {

        Application.Quit();

    }

    public void OnLeftRoom() {

        Debug.Log("OnLeftRoom (local)");
        SceneManager.LoadScene(1);

    }

    public void OnDisconnectedFromPhoton() {

        Debug.Log("OnDisconnectedFromPhoton");
        SceneManager.LoadScene(1);

    }

    public void OnPhotonInstantiate(PhotonMessageInfo info) {

        Debug.Log("OnPhotonInstantiate " + info.sender);

    }

    public void OnPhotonPlayerConnected(PhotonPlayer player) {

        Debug.Log("OnPhotonPlayerConnected: " + player);

    }

    public void OnPhotonPlayerDisconnected(PhotonPlayer player) {

        Debug.Log("OnPlayerDisconneced: " + player);
        SceneManager.LoadScene(1);

    }

    public void OnFailedToConnectToPhoton() {

        Debug.Log("OnFailedToConnectToPhoton");
        SceneManager.LoadScene(1);

    }

}
