/*
 * Tracks which of two tagged spots the pot is in, and lights CheckSafe green while it is in either
 * spot and red otherwise.
 */
using UnityEngine;

public class PlantFreeze : MonoBehaviour
{
    public bool FirstPotPos;
    public bool SecondPotPos;
    public Light CheckSafe;
    void OnTriggerEnter(Collider other)
    {
        // The two flags exclude each other, so entering one spot clears the other.
        if (other.gameObject.tag == "PotClose")
        {
            FirstPotPos = true;
            SecondPotPos = false;
        }
        if (other.gameObject.tag == "PotClose2")
        {
            SecondPotPos = true;
            FirstPotPos = false;
        }
    }

    void FixedUpdate()
    {
        if (FirstPotPos == true || SecondPotPos == true)
        {
            CheckSafe.color = Color.green;

        }
        else
        {
            CheckSafe.color = Color.red;
        }
    }


    /// <summary>
    /// Leaving any trigger clears both flags, whatever the tag of the other collider.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        FirstPotPos = false;
        SecondPotPos = false;
    }
}
