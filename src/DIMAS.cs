/*
 * Moves an enemy along a chain of waypoints on a random timer, facing the camera, and ends the
 * round when it moves past the last one. Each physics step it copies the round flags from
 * TimeCounter, advances its timers, then checks the reset, move and door cases in that order. At
 * waypoint 3, keeping the door closed long enough sends it back to the start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DIMAS : MonoBehaviour
{

    public GameObject DeepDarkPannelDefeat;

    public float time;
    /// <summary>
    /// Waypoint anchors: index 0 is the reset spot, and a move from the last index kills instead of
    /// moving.
    /// </summary>
    public List<Transform> ts;
    public Transform cumera;
    public bool isEnd;
    public int currentPoint = 0;

    public int MoveTime;

    public door Door;
    public AudioSource end;

    public int DoorTime;
    public int timeRound;
    public float defTime;
    public int defTimeR;

    public int TimeToDefend;

    public TimeCounter GameTime;
    public AudioSource AudioDimamono;
    public superkrutilka InteractSwitch;


    public Text killerText;
    public bool isTimeEnd;
    

    void Start()
    {
        // Integer Random.Range leaves out its upper bound, so MoveTime is 20 to 39 and DoorTime is
        // 15 to 19 seconds.
        MoveTime = Random.Range(20,40);
        DoorTime = Random.Range(15,20);

    }

    
    void FixedUpdate()
    {
        transform.LookAt(cumera);
        isEnd = GameTime.isEnd;
        isTimeEnd = GameTime.isTimeEnd;
        if (isEnd == false && isTimeEnd == false)
        {
            time += Time.deltaTime;
            // The check uses the rounded value, so a MoveTime of 20 fires once time passes about
            // 19.5 seconds.
            timeRound = Mathf.RoundToInt(time);
            if (currentPoint == 3 && Door.IsOpen == false)
            {
                defTime += Time.deltaTime;
                defTimeR = Mathf.RoundToInt(defTime);
            }
            else
            {
                // Opening the door or leaving waypoint 3 clears the count, so TimeToDefend must
                // pass in one unbroken stretch.
                defTime = 0;
            }
        }
        // The timers are frozen once the round is over, so the checks below must not run on
        // their last values again.
        if (isEnd == true || isTimeEnd == true)
        {
            return;
        }

        if (defTimeR >= TimeToDefend && currentPoint == 3 && Door.IsOpen == false)
        {
            DimasReset();
            time = 0;
            MoveTime = Random.Range(20,40);
            DoorTime = Random.Range(15,20);
        }

        if (timeRound >= MoveTime && currentPoint != 3)
        {
            DimasMove();
            time = 0;
            MoveTime = Random.Range(20,40);
            DoorTime = Random.Range(15,20);
            return;
        }
        
        // This timer ignores the door, so a door closed for less than TimeToDefend still lets it
        // move on once DoorTime passes.
        if (timeRound >= DoorTime && currentPoint == 3)
        {
            DimasMove();
            time = 0;
            MoveTime = Random.Range(20,40);
            DoorTime = Random.Range(15,20);
        }

        

    }
    
    public void DimasReset()
    {   
        time = 0;
        transform.position = ts[0].position;
        currentPoint = 0;
    }

    public void DimasMove() {

        // Setting GameTime.isEnd here stops every script that reads it.
        if (currentPoint == ts.Count - 1)
        {
            GameTime.isEnd = true;
            isEnd = true;
            gameObject.GetComponent<AudioSource>().Play();
            killerText.text = "тебя убил Борис";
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
