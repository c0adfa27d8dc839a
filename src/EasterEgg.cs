/*
 * Plays this object's own AudioSource each time it is clicked.
 */
using UnityEngine;

public class EasterEgg : MonoBehaviour
{
    void OnMouseDown()
    {
        gameObject.GetComponent<AudioSource>().Play();
    }
}
