/*
 * Animator state hook that toggles the superkrutilka CnvSwitch objects when a state is entered and
 * toggles them back when it is left. The animator's GameObject must carry a superkrutilka
 * component.
 */
using UnityEngine;

public class abcv : StateMachineBehaviour
{
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.gameObject.GetComponent<superkrutilka>().CnvSwitch();
    }    
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.gameObject.GetComponent<superkrutilka>().CnvSwitch();
    }
}
