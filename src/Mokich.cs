/*
 * Moves an enemy through waypoints on a timer, with waypoint 1 as the spot where the cumera light
 * drives it back. Away from waypoint 1 it advances every MoveTime. At waypoint 1 it advances only
 * after DoorTime with the light off, and ttd seconds of steady light return it to the start. A
 * move from the last waypoint ends the round.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Mokich : MonoBehaviour
{

    public GameObject DeepDarkPannelDefeat;

    public float time;
    public List<Transform> ts;

    public bool isEnd;
    public int currentPoint = 0;

    public int MoveTime;
    public int timeRound;

    public AudioSource end;
    public cumera cumera;

    public int DoorTime;
    public float defTime;
    public int defTimeR;

    public int ttd;

    public TimeCounter GameTime;
    public AudioSource AudioDimamono;
    public superkrutilka InteractSwitch;


    public Text killerText;
    public bool isTimeEnd;
    

    void Start()
    {
        // MoveTime is 5 to 14 and DoorTime is 15 to 19 seconds, because integer Random.Range
        // leaves out its upper bound.
        MoveTime = Random.Range(5,15);
        DoorTime = Random.Range(15,20);

    }

    
    void FixedUpdate()
    {
        isEnd = GameTime.isEnd;
        isTimeEnd = GameTime.isTimeEnd;


        
        if (isEnd == false && isTimeEnd == false)
        {
            time += Time.deltaTime;
            timeRound = Mathf.RoundToInt(time);
            if (currentPoint == 1 && cumera.IsLight == true)
            {
                defTime += Time.deltaTime;
            }
            else
            {
                // Switching the light off clears the count, so the light must stay on for ttd
                // seconds in one stretch.
                defTime = 0;
            }
            defTimeR = Mathf.RoundToInt(defTime);
        }
        // The timers are frozen once the round is over, so the checks below must not run on
        // their last values again.
        if (isEnd == true || isTimeEnd == true)
        {
            return;
        }

        if (defTimeR >= ttd && currentPoint == 1 && cumera.IsLight == true)
        {
            time = 0;
            MokichReset();
            MoveTime = Random.Range(5,15);
            DoorTime = Random.Range(15,20);
            return;
        }
        

        // This fires at every waypoint except 1, so from waypoint 2 onward it keeps advancing on
        // MoveTime and nothing sends it back.
        if (timeRound >= MoveTime && currentPoint != 1)
        {
            time = 0;
            MokichMove();
            MoveTime = Random.Range(5,15);
            DoorTime = Random.Range(15,20);
            return;
        }
        
        if (timeRound >= DoorTime && currentPoint == 1 && cumera.IsLight == false)
        {
            time = 0;
            MokichMove();
            MoveTime = Random.Range(5,15);
            DoorTime = Random.Range(15,20);
        }

        

    }
    
    public void MokichReset()
    {   
        time = 0;
        transform.position = ts[0].position;
        currentPoint = 0;
    }

    /// <summary>
    /// Holding the mouse on this object calls LightOn on every frame of the drag, and releasing it
    /// turns the light off.
    /// </summary>
    private void OnMouseDrag() {
        
            cumera.LightOn();
            

    }

    private void OnMouseUp() {
        cumera.LightOff();
    }

    

    public void MokichMove() {

        // Setting GameTime.isEnd freezes every enemy and the TimeCounter clock.
        if (currentPoint == ts.Count - 1)
        {
            GameTime.isEnd = true;
            isEnd = true;
            gameObject.GetComponent<AudioSource>().Play();
            killerText.text = "тебя убил Федя";
            DeepDarkPannelDefeat.SetActive(true);
            InteractSwitch.CnvSwitch2();
            AudioDimamono.Stop();
        }
        else
        {
            transform.position = ts[currentPoint + 1].position;
            currentPoint = currentPoint + 1;


        }
    }
    

}
