/*
 * Clicking this object disables its AudioSource component, which silences it until something
 * enables it again.
 */
using UnityEngine;

public class EbaloOff : MonoBehaviour
{
    AudioSource diman;
    void Start()
    {
        diman = gameObject.GetComponent<AudioSource>();    
    }

    void OnMouseDown()
    {
        EbaloNaNol();
    }

    public void EbaloNaNol()
    {
        diman.enabled = false;
    }


}
