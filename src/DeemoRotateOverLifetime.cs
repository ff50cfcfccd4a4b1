/*
 * Sets the rotation each frame from the time since the last enable, as rotateSpeed times
 * rotateCurve at elapsed divided by time; the result is written as absolute Euler angles, not
 * added up.
 */
using UnityEngine;

public class DeemoRotateOverLifetime : MonoBehaviour
{
		public Vector3 rotateSpeed;
		public AnimationCurve rotateCurve = AnimationCurve.Linear (0, 0, 1, 1);
		public bool isLocal = true;
		public float time = 0;
		private float _sleepTime = 0;

		void OnEnable ()
		{
				_sleepTime = Time.time;
		}

		void Update ()
		{
				// time must be non-zero; with time 2, one second after enabling, the default
				// linear curve gives rotateSpeed times 0.5 degrees.
				float _x = rotateSpeed.x * rotateCurve.Evaluate ((Time.time - _sleepTime) / time);
				float _y = rotateSpeed.y * rotateCurve.Evaluate ((Time.time - _sleepTime) / time);
				float _z = rotateSpeed.z * rotateCurve.Evaluate ((Time.time - _sleepTime) / time);

				if (isLocal) {
						transform.localRotation = Quaternion.Euler (_x, _y, _z);
				} else {
						transform.rotation = Quaternion.Euler (_x, _y, _z);
				}
		}
}
