// Stand-in for the touch joystick: the scripts read only its tap count.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public int tapCount;
}
