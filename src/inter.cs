/*
 * Animator state hook whose entry callback does nothing.
 */
using UnityEngine;

public class inter : StateMachineBehaviour
{
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }    
}
