/*
 * Provides two independent toggles. Each one flips a bool and copies it into the animator
 * parameter of the same name, so the animator controller can switch on it.
 */
using UnityEngine;

public class cumanimlook : MonoBehaviour
{
    public bool IsTurned;
    public Animator animator;
    public bool IsHide2;

    public void CmrLookSwitch()
    {
        if (IsTurned == true)
        {
            IsTurned = false;
            animator.SetBool("IsTurned", IsTurned);
        }
        else
        {
            IsTurned = true;
            animator.SetBool("IsTurned", IsTurned);
        }
    }
    public void hideSwitch2()
    {
        if (IsHide2 == true)
        {
            IsHide2 = false;
            animator.SetBool("IsHide2", IsHide2);
        }
        else
        {
            IsHide2 = true;
            animator.SetBool("IsHide2", IsHide2);
        }
    }
}
