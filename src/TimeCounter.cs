/*
 * Counts round time and declares a win when the rounded count reaches timeToWinRoundStatic,
 * showing DeepDarkPannel and playing WinSound. Enemies set isEnd when they kill. While isEnd is
 * set, the clock stops and the defeat panel is shown on every step.
 */
using UnityEngine;

public class TimeCounter : MonoBehaviour
{
    public int timeToWinRound;
    public int timeToWinRoundStatic;
    public float timeToWin;
    public bool isEnd;
    public GameObject DeepDarkPannel;
    public GameObject DeepDarkPannelDefeat;
    public AudioSource WinSound;
    public AudioSource SoundToStop1;
    public AudioSource SoundToStop2;
    public bool isTimeEnd;




    void FixedUpdate()
    {
        if (isEnd == false && isTimeEnd == false)
        {
            timeToWin += Time.deltaTime;
            timeToWinRound = Mathf.RoundToInt(timeToWin);
        }
        if (isEnd == true)
        {
            DeepDarkPannelDefeat.SetActive(true);
        }


        if (timeToWinRound >= timeToWinRoundStatic)
        {
            SoundToStop1.Stop();
            SoundToStop2.Stop();
            isTimeEnd = true;
            DeepDarkPannel.SetActive(true);
            // Zeroing the counts stops this block from running again on the next step while
            // isTimeEnd holds the clock, as long as timeToWinRoundStatic is above zero.
            timeToWin = 0;
            timeToWinRound = 0;
            WinSound.Play();

        }
    }
}
