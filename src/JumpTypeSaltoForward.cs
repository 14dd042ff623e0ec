/*
 * Empty animator state behaviour; it adds no logic to its state.
 */
using UnityEngine;

public class JumpTypeSaltoForward : StateMachineBehaviour 
{
}
