/*
 * Drives a 3D name plate's health and experience bars by resizing SpriteRenderers. Init must run
 * first, because it captures the full sizes and start positions that SetHealth and SetExp scale
 * from.
 */
using UnityEngine;



public class PlayerUIMono : BaseMono
{
    #region 3D现实设置
    //3D设置
    public Transform player3DUI_Transform;
    public TextMesh playerNameText;
    public TextMesh playerStateText;
    public TextMesh playerLevelText;
    public SpriteRenderer playerHealthSprite;
    public SpriteRenderer playerExpSprite;

    //刷新显示初始数据
    private Vector3 playerHealthSpriteStartPos_V3;
    private Vector3 playerExpSpriteStartPos_V3;
    private float playerHealthSpriteMaxWidth_F;
    private float playerExpSpriteMaxWidth_F;
    public void Init()
    {
        // The health bar's full length is read along x and the exp bar's along y, and the exp bar
        // starts at zero height.
        playerHealthSpriteMaxWidth_F = playerHealthSprite.size.x;
        playerExpSpriteMaxWidth_F = playerExpSprite.size.y;
        // 初始化size
        playerExpSprite.size = new Vector2(playerExpSprite.size.x, 0);

        playerHealthSpriteStartPos_V3 = playerHealthSprite.transform.localPosition;
        playerExpSpriteStartPos_V3 = playerExpSprite.transform.localPosition;
    }

    public void SetHealth(float rate)
    {
        playerHealthSprite.size = new Vector2(playerHealthSpriteMaxWidth_F * rate, playerHealthSprite.size.y);
        // The bar shifts by half of the lost width so its left edge stays in place. For example, a
        // width of 2 at rate 0.5 gives size 1 and an offset of -0.5.
        playerHealthSprite.transform.localPosition = playerHealthSpriteStartPos_V3 + new Vector3((playerHealthSpriteMaxWidth_F * 0.5f) * (rate - 1), 0, 0);
    }

    public void SetExp(float rate)
    {
        playerExpSprite.size = new Vector2(playerExpSprite.size.x, playerExpSpriteMaxWidth_F * rate);
        // The exp bar changes only along y and stays at its start position, because the added
        // offset is zero.
        playerExpSprite.transform.localPosition = playerExpSpriteStartPos_V3 + new Vector3(0f, 0, 0);
    }

    #endregion
}
