/*
 * While the mouse holds this object, it moves to the point where a ray from the main camera
 * through the cursor hits the given layer, up to 1000 units away.
 */
using UnityEngine;

public class dragPot : MonoBehaviour
{
    public LayerMask layer;
    bool _isDrag=false;
    float _offsetY;

    void Update()
    {
        if (_isDrag)
        {
            RaycastHit hit;
            Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 1000.0f, layer))
            {
                transform.position=hit.point;
            }
        }
    }
    private void OnMouseDown()
    {
        _offsetY=transform.position.y;
        _isDrag=true;
    }
    private void OnMouseUp()
    {
        _isDrag=false;
    }
}
