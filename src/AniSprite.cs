/*
 * Plays a sprite-sheet animation by moving the main texture offset over a grid of ColumnSize by
 * RowSize cells, starting at cell (colFrameStart, rowFrameStart).
 */
using UnityEngine;

public class AniSprite : MonoBehaviour {
	// 列数
	public int ColumnSize;
	// 行数
	public int RowSize;
	
	public int colFrameStart;
	public int rowFrameStart;
	//共多少帧
	public int totalFrames;
	//一秒帧数
	public int framesPerSecond;
	
	public float totalTime; 
	
	private float myTime;
	
	private Renderer render;
	
	private bool isPlay = true;
	
	void Awake(){
		render = GetComponent<Renderer>();
	}
	
	void Update () {
		Sprite();
	}
	
	public bool Sprite(){
		myTime+=Time.deltaTime;
		// A totalTime of 0 or -1 loops forever; otherwise, once myTime passes it, that frame is
		// skipped, false is returned and the timer restarts.
		if(totalTime!=0&&myTime>totalTime&&totalTime!=-1){
			isPlay = false;
			myTime = 0;
			
			return isPlay;
		}
		//算法
		int index = (int)(Time.time * framesPerSecond) % totalFrames;
		// 根据Tilling算出一帧需要的起始offset
		Vector2 size = new Vector2 (1.0f / ColumnSize,1.0f / RowSize);
		int uIndex = index % ColumnSize;
		int vIndex = index / ColumnSize;
		// V is flipped so that row 0 sits at the top of the texture.
		Vector2 offset = new Vector2 ((uIndex+colFrameStart) * size.x,1.0f - size.y - (vIndex  +rowFrameStart) * size.y);
		//设置材质的纹理偏移和缩放
		render.sharedMaterial.mainTextureScale = size;
		render.sharedMaterial.mainTextureOffset = offset;
		return true;
	}
}
