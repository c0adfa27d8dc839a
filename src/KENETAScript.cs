/*
 * Runs an enemy with two waypoints that is held off by a pot in the first PlantFreeze slot. At
 * waypoint 0 it moves to waypoint 1 after MoveTime. At waypoint 1, keeping the pot in the first
 * slot for ttd seconds sends it back. If the pot is away from that slot once DoorTime has passed,
 * the round ends.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class KENETAScript : MonoBehaviour
{

    public GameObject DeepDarkPannelDefeat;

    public float time;
    public List<GameObject> ts;

    public bool isEnd;
    public int currentPoint = 0;

    public int MoveTime;
    public int timeRound;

    public AudioSource end;

    public int DoorTime;
    public float defTime;
    public int defTimeR;

    public int ttd;

    public TimeCounter GameTime;
    public AudioSource AudioDimamono;
    public superkrutilka InteractSwitch;


    public Text killerText;
    public bool isTimeEnd;
    public PlantFreeze Plant;
    

    void Start()
    {
        // Integer Random.Range leaves out its upper bound, so MoveTime is 15 to 19 and DoorTime is
        // 6 to 7 seconds.
        MoveTime = Random.Range(15,20);
        DoorTime = Random.Range(6,8);

    }

    
    void FixedUpdate()
    {
        isEnd = GameTime.isEnd;
        isTimeEnd = GameTime.isTimeEnd;
        if (isEnd == false && isTimeEnd == false)
        {
            time += Time.deltaTime;
            timeRound = Mathf.RoundToInt(time);
            if (currentPoint != 0 && Plant.FirstPotPos == true)
            {
                defTime += Time.deltaTime;
            }
            else
            {
                // Moving the pot away clears the count, so ttd seconds must pass with the pot left
                // in place.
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

        if (defTimeR >= ttd && currentPoint != 0 && Plant.FirstPotPos == true)
        {
            time = 0;
            KenetaReset();
            MoveTime = Random.Range(15,20);
            DoorTime = Random.Range(6,8);
            return;
        }
        

        if (timeRound >= MoveTime && currentPoint == 0)
        {
            time = 0;
            KenetaMove();
            MoveTime = Random.Range(15,20);
            DoorTime = Random.Range(6,8);
            return;
        }
        
        // time keeps running while the pot is in place, so a pot removed after DoorTime kills on
        // the very next step. Example: DoorTime is 7, ttd is above 10, and the pot is held for 10
        // seconds and then removed.
        if (timeRound >= DoorTime && currentPoint == 1 && Plant.FirstPotPos == false)
        {
            time = 0;
            KenetaMove();
            MoveTime = Random.Range(15,20);
            DoorTime = Random.Range(6,8);
        }

        

    }
    
    public void KenetaReset()
    {   
        time = 0;
        transform.position = ts[0].transform.position;
        currentPoint = 0;
    }

    public void KenetaMove() {

        // Any move from a waypoint other than 0 ends the round, so only ts[0] and ts[1] are ever
        // read.
        if (currentPoint != 0)
        {
            GameTime.isEnd = true;
            isEnd = true;
            gameObject.GetComponent<AudioSource>().Play();
            killerText.text = "тебя убил ГРЕМЛИН";
            DeepDarkPannelDefeat.SetActive(true);
            InteractSwitch.CnvSwitch2();
            AudioDimamono.Stop();
        }
        else
        {
            transform.position = ts[currentPoint + 1].transform.position;
            currentPoint = currentPoint + 1;
        }
    }
}
