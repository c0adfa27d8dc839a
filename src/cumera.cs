/*
 * Controls the viewing camera. It snaps the camera to the office or to one of three camera
 * anchors, toggles an up/down look through the animator, and switches a spotlight on and off.
 */
using UnityEngine;

public class cumera : MonoBehaviour
{
    public Transform office;
    public Transform cum1;
    public Transform cum2;
    public Transform cum3;
    public GameObject spotlight;
    /// <summary>
    /// Mokich reads this to decide whether its enemy at waypoint 1 is being driven back.
    /// </summary>
    public bool IsLight;
    public bool IsUp;

    public Animator animator;

    public void CmrLookSwitch()
    {
        if (IsUp == true)
        {
            IsUp = false;
            animator.SetBool("IsUp", IsUp);
        }
        else
        {
            IsUp = true;
            animator.SetBool("IsUp", IsUp);
        }
    }

    public void LightOn()
    {
        spotlight.SetActive(true);
        IsLight = true;
    }
    public void LightOff()
    {
        spotlight.SetActive(false);
        IsLight = false;
    }

    public void ExitCum()
    {
        // Both position and rotation are copied, so the view takes on each anchor's facing as well
        // as its place.
        transform.position = office.position;
        transform.rotation = office.rotation;
    }
    
    public void Cum1()
    {
        transform.position = cum1.position;
        transform.rotation = cum1.rotation;
    }
    public void Cum2()
    {
        transform.position = cum2.position;
        transform.rotation = cum2.rotation;
    }
    public void Cum3()
    {
        transform.position = cum3.position;
        transform.rotation = cum3.rotation;
    }



}
