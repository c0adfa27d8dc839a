using UnityEngine;

public class keytest : MonoBehaviour
{
    void FixedUpdate() 
    {
        // Input is polled in FixedUpdate, so a key press that falls between physics steps can be
        // missed.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
