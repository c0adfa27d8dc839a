/*
 * Clicking this object moves the camera to its first anchor and toggles two canvases. Start sets
 * canvas to match IsCanvas, so the value set in the inspector decides the opening state.
 */
using UnityEngine;

public class enterCum : MonoBehaviour
{
    public GameObject canvas;
    public GameObject canvas2;
    public bool IsCanvas;
    public bool IsCanvas2;
    public GameObject Cumera;
    
    void Start()
    {
        if (IsCanvas == false) {
            canvas.SetActive(false);
        }
        else {
            canvas.SetActive(true);
        }
    }

    public void OnMouseDown()
    {
        Cumera.GetComponent<cumera>().Cum1();
        CnvSwitch();
        CnvSwitch2();
    }

    public void CnvSwitch()
    {
        if (IsCanvas == true)
        {
            canvas.SetActive(false);
            IsCanvas = false;
        }
        else
        {
            canvas.SetActive(true);
            IsCanvas = true;
        }
    }
    /// <summary>
    /// This branches on IsCanvas, so when it runs after CnvSwitch it leaves canvas2 active exactly
    /// when canvas is active.
    /// </summary>
    public void CnvSwitch2()
    {
        if (IsCanvas == true)
        {
            canvas2.SetActive(false);
            IsCanvas2 = false;
            
        }
        else
        {
            canvas2.SetActive(true);
            IsCanvas2 = true;
        }
    }
}
