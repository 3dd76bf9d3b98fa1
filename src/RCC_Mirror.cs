/*
 * Shows a left-right mirrored camera image by negating the projection's x axis, and inverts
 * culling around each render because mirroring reverses triangle winding. Update runs this setup
 * on the first frame, then ties the camera to the parent car's canControl.
 */
using UnityEngine;

//<summary>
// Mirrors the camera image horizontally.
//<summary>
[AddComponentMenu("BoneCracker Games/Realistic Car Controller/Misc/RCC Mirror")]
public class RCC_Mirror : MonoBehaviour {
    private Camera cam;
    private RCC_CarControllerV3 carController;

    private void InvertCamera(){

        cam = GetComponent<Camera>();
        cam.ResetWorldToCameraMatrix();
        cam.ResetProjectionMatrix();
        // Resetting first makes the flip apply to the default projection rather than to one
        // already flipped.
        cam.projectionMatrix = cam.projectionMatrix * Matrix4x4.Scale(new Vector3(-1f, 1f, 1f));
        carController = GetComponentInParent<RCC_CarControllerV3>();

    }

    //Invert culling while rendering
    private void OnPreRender() {
        GL.invertCulling = true;
    }

    private void OnPostRender() {
        GL.invertCulling = false;
    }

    //Disable/Enable rendering if parents controller is off/on.
    private void Update() {

        if(!cam){
            InvertCamera();
            return;
        }

        cam.enabled = carController.canControl;

    }

}
