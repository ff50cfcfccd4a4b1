/*
 * Draws an on-screen joystick. MoveStart shows the base at the touch point, Move drags the knob
 * within 5 world units and turns the base toward it, and End hides the base and recentres the
 * knob.
 */
using UnityEngine;

public class Joystick : MonoBehaviour {
    public Transform JoystickBg;
    public Transform JoystickFg;
    public Camera uiCam = null;

	public void MoveStart ( Vector2 vec ) {
        JoystickBg.gameObject.SetActive(true);
        Vector3 v3 = uiCam.ScreenToWorldPoint(vec);
        JoystickBg.position = v3 + Vector3.forward * 10f;
        JoystickFg.position = JoystickBg.position;
	}
	public void Move ( Vector2 vec ) {
        Vector3 v3 = uiCam.ScreenToWorldPoint(vec);
        JoystickFg.position = v3+ Vector3.forward *10f;
        Vector3 temp = JoystickFg.position - JoystickBg.position;

        if (temp.magnitude > 5)
        {
            JoystickFg.position = temp.normalized * 5 + JoystickBg.position;
        }
        float angle = Vector3.Angle( temp,Vector3.up);
        // Vector3.Angle has no sign, so the rotation is negated on the right side. A drag straight
        // right gives 90 and a rotation of -90 about z.
        if (JoystickFg.position.x < JoystickBg.position.x)
        {

            JoystickBg.transform.rotation = Quaternion.Euler(0, 0, angle);
        }else
        {
            JoystickBg.transform.rotation = Quaternion.Euler(0, 0, -angle);
        }

	}
    public void End(bool isFire)
    {
        JoystickBg.gameObject.SetActive(false);
        JoystickFg.position = JoystickBg.position;
    }

}
