/*
 * Makes the object drift smoothly: each frame every axis moves by deltaTime times sin(time plus a
 * random phase) times its amplitude, so the position sways within about plus or minus x, y and z
 * around a fixed centre.
 */
using UnityEngine;

public class DeemoRandomPosition : MonoBehaviour
{
	public float x = 5.0f;
	public float y = 5.0f;
	public float z = 5.0f;
	private float rangeX;
	private float rangeY;
	private float rangeZ;
	
	void Start()
	{
		// Random phases keep several copies from moving in step.
		rangeX = Random.Range (0,x);
		rangeY = Random.Range (0,y);
		rangeZ = Random.Range (0,z);
	}
	
	void Update()
	{
		Vector3 position = new Vector3 ((Time.deltaTime * Mathf.Sin (Time.time + rangeX)) * x,
		                                (Time.deltaTime * Mathf.Sin (Time.time + rangeY)) * y,
		                                 (Time.deltaTime * Mathf.Sin (Time.time+rangeZ)) * z);
		transform.position += position;
	}
}
