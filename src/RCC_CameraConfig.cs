using UnityEngine;
using System.Linq;
using UnityEngine.UI;


/// <summary>
/// Automatically configures attached vehicles camera properties based on its renderer bounds.
/// </summary>
[AddComponentMenu("ValvoLor Games/Realistic Car Controller/Camera/Auto Camera Config")]
public class RCC_CameraConfig : MonoBehaviour {

    Bounds combinedBounds;  // Bounds.
    public bool automatic = true;   // Activates automatic camera configuration. 
    public float distance = 10f; // TPS camera distance from vehicle.
    public float height = 5f; // TPS camera height from vehicle.

    /// <summary>
    /// Gets bounds of the vehicle, and applies distance and height to a relative TPS camera.
    /// </summary>
    private void Awake() {

        // Awake sets only the fields; the camera is updated only when SetCameraSettings is called.
        if (automatic) {

            // Resetting for bounds calculation.
            Quaternion currentRot = transform.rotation;
            // Renderer.bounds is a world-space axis-aligned box, so rotation changes its size;
            // zeroing rotation first measures the vehicle along its own axes. It must be restored
            // afterwards.
            transform.rotation = Quaternion.identity;

            // Setting distance.
            distance = MaxBoundsExtent(transform) * 1.2f;

            // Setting height.
            height = MaxBoundsExtent(transform) * 0.5f;

            // Do not let height go below this value.
            if (height < 1f)
                height = 1f;

            // Applying previous value of rotation.
            transform.rotation = currentRot;

        }

    }

    /// <summary>
    /// Applies your distance and height settings to TPS camera.
    /// </summary>
    public void SetCameraSettings() {

        RCC_Camera RCCCamera = FindObjectOfType<RCC_Camera>();      // Finding camera.

        // No chase camera in the scene leaves it silently unchanged.
        if (!RCCCamera) {       // If there is no camera in the scene, return.
            return;
        }

        RCCCamera.TPSDistance = distance;       // Setting camera's distance.
        RCCCamera.TPSHeight = height;       // Setting camera's height.

    }

    /// <summary>
    /// Gets max bounds offset.
    /// </summary>
    public static float MaxBoundsExtent(Transform obj) {

        // All renderers.
        Renderer[] renderers = obj.GetComponentsInChildren<Renderer>();

        //Start with a volume of 0
        Bounds combinedBounds = new Bounds();

        bool hasBounds = false;

        //Scan all renderers inside this object and its chidren and ecapsulate their bounds
        foreach (Renderer r in renderers) {

            //Skipping effects
            if ((r is TrailRenderer) || (r is ParticleRenderer) || (r is ParticleSystemRenderer))
                continue;

            // The first kept renderer seeds the box; encapsulating into the default Bounds would
            // always include the world origin and inflate the result.
            if (hasBounds == false) {
                combinedBounds = r.bounds;
                hasBounds = true;

            } else {
                combinedBounds.Encapsulate(r.bounds);

            }
        }

        // If every renderer was skipped or none exist, the default Bounds has zero extents and
        // this returns 0, so Awake gets distance 0 and height clamped to 1.
        return Mathf.Max(combinedBounds.extents.x, combinedBounds.extents.y, combinedBounds.extents.z);

    }

}
