/*
 * Shows the TimeCounter's elapsed round time, rounded to whole seconds, in Ttext on each physics
 * step.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeCum : MonoBehaviour
{

    public TimeCounter Time;
    public Text Ttext;
    public int TTT;

    void FixedUpdate()
    {
        TTT = Mathf.RoundToInt(Time.timeToWin);
        Ttext.text = TTT.ToString();
    }
}
