/*
 * Returns the game to the start of a round. Every enemy goes back to waypoint 0, the generator is
 * refilled to 30, the door gets its power back, the sounds and panels are reset and the
 * TimeCounter clock restarts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RestartScript : MonoBehaviour
{
    

    public DIMAS Dimas;
    public Mokich Mokich;
    public KENETAScript KENETA;
    public SemaChe CLOWN;
    public generator Generator;
    public GameObject DefeatPannel;
    /// <summary>
    /// Inside this class, Time refers to this TimeCounter field, not to UnityEngine.Time.
    /// </summary>
    public TimeCounter Time;

    public AudioSource AudioDimas;
    public AudioSource AudioMokich;
    public AudioSource AudioKENETA;
    public AudioSource AudioCLOWN;
    public AudioSource AudioDimamono;

    public superkrutilka InteractSwitch;

    public door Door;

    public void Restart()
    {
        Dimas.DimasReset();
        Mokich.MokichReset();
        KENETA.KenetaReset();
        CLOWN.CLOWNReset();
        Generator.timetoloose = 30;
        DefeatPannel.SetActive(false);
        Time.isEnd = false;
        Time.isTimeEnd = false;
        Door.IsPower = true;
        AudioDimas.Stop();
        AudioMokich.Stop();
        AudioKENETA.Stop();
        AudioCLOWN.Stop();
        AudioDimamono.Stop();
        AudioDimamono.Play();
        // CnvSwitch2 is a toggle, and the enemy kill paths also call it once, so this call flips
        // those canvases back.
        InteractSwitch.CnvSwitch2();
        Time.timeToWin = 0;


    }

}
