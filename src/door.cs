/*
 * Holds the door's open state and copies it into the animator every frame. While power is on,
 * holding the mouse on the door closes it, and once power is lost the door is forced open.
 */
using UnityEngine;

public class door : MonoBehaviour
{
    public bool IsOpen = true;
    public bool IsPower = true;
    public Animator animator;
    public void Update()
    {
        
        if (IsPower == false)
        {
            // generator clears IsPower when its timer runs out, so after that the door cannot be
            // kept shut.
            IsOpen = true;
        }
        animator.SetBool("IsOpen", IsOpen);
    }
    public void Open()
    {
        IsOpen = true;
        gameObject.GetComponent<AudioSource>().Play();
    }
    public void Close()
    {
        IsOpen = false;
    }

    private void OnMouseDrag() {
        if (IsPower == true)
        {
            IsOpen = false;
        }
    }

    private void OnMouseUp() {
        if (IsPower == true)
        {
            IsOpen = true;
        }
    }

}
