using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Same two-stage pattern as KENETAScript, but defended by the second pot position.
/// </summary>
public class SemaChe : MonoBehaviour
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
        // Integer Random.Range: MoveTime 6 or 7 seconds, DoorTime 15 to 19.
        MoveTime = Random.Range(6,8);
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
            // Counts only while the second pot position is held; a break resets defTime.
            if (currentPoint != 0 && Plant.SecondPotPos == true)
            {
                defTime += Time.deltaTime;
            }
            else
            {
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

        if (defTimeR >= ttd && currentPoint != 0 && Plant.SecondPotPos == true)
        {
            time = 0;
            CLOWNReset();
            MoveTime = Random.Range(6,8);
            DoorTime = Random.Range(15,20);
            return;
        }
        

        if (timeRound >= MoveTime && currentPoint == 0)
        {
            time = 0;
            CLOWNMove();
            MoveTime = Random.Range(6,8);
            DoorTime = Random.Range(15,20);
            return;
        }
        
        // The kill from point 1 happens only while the second pot position is empty.
        if (timeRound >= DoorTime && currentPoint == 1 && Plant.SecondPotPos == false)
        {
            time = 0;
            CLOWNMove();
            MoveTime = Random.Range(6,8);
            DoorTime = Random.Range(15,20);
        }

        

    }
    
    public void CLOWNReset()
    {   
        time = 0;
        transform.position = ts[0].transform.position;
        currentPoint = 0;
    }

    public void CLOWNMove() {

        // Any move from a point other than 0 is a kill, so only ts[0] and ts[1] are used.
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
