using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
   

    // Start is called before the first frame update
    void Start()
    {
        // Loads build-index 1 in single mode, unloading this scene.
        SceneManager.LoadScene(1);
    }

    
}
