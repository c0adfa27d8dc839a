/*
 * Counts power time down each frame, shows it on a slider and cuts the door's power at zero.
 * windswc adds one second while there is power and the count is below 30.
 */
using UnityEngine;
using UnityEngine.UI;

public class generator : MonoBehaviour
{
    public Slider slider;
    public float timetoloose;
    public int ttlRound;
    public door door;
    void Update()
    {   

        timetoloose -= Time.deltaTime;
        ttlRound = Mathf.RoundToInt(timetoloose);
        slider.value = ttlRound;

        if (timetoloose <= 0)
        {
            door.IsPower = false;
        }

    }

    public void windswc()
    {
        if (door.IsPower == true && timetoloose < 30)
        {
            timetoloose = timetoloose + 1;
        }
    }


}
