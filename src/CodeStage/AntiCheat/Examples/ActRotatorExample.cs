/*
 * Spins its object about the Y axis at speed degrees per second.
 */
using UnityEngine;

namespace CodeStage.AntiCheat.Examples
{
	[AddComponentMenu("")]
	public class ActRotatorExample : MonoBehaviour
	{
		[Range(1, 100)]
		public float speed = 5f;

		private void Update()
		{
			transform.Rotate(0, speed*Time.deltaTime, 0);
		}
	}
}
