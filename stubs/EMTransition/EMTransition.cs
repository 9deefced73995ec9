// Stand-in for the screen-transition plug-in (EMTransition): the effect's component, a plain
// MonoBehaviour. No effect is drawn.
using UnityEngine;

public class EMTransition : MonoBehaviour
{
}
