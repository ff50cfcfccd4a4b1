/*
 * Drives an on-screen press indicator. The icon appears at a given position and, while held, its
 * foreground grows toward the background's size over 0.35 seconds. After that it pulses in scale
 * until released. MoveStart, Move and End are called in that order by whatever tracks the press,
 * and End hides the icon and resets its state.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class PressIconLogic : MonoBehaviour
{
    public Image PressIconBg;
    public Image PressIconFg;
    Transform _trans;
    Vector3 _offset;
    bool _press;
    Vector2 _initVec2;
    float _pressTime;
    bool _openAnim;
    Tweener _tweener;
    void Awake()
    {
        _trans = transform;
        // The starting foreground size is the lower end of the fill lerp.
        _initVec2 = PressIconFg.rectTransform.sizeDelta;
        _trans.gameObject.SetActive(false);
    }
    public void MoveStart(Vector2 vec)
    {
        _trans.gameObject.SetActive(true);
        _trans.position = vec;
        _trans.localScale = Vector3.one;
        _press = true;
        _pressTime = 0;
    }
    void Update()
    {
        if (_press)
        {
            _pressTime += Time.deltaTime;
            // Lerp clamps at 1, so the fill is halfway at 0.175 s and stays full after 0.35 s.
            PressIconFg.rectTransform.sizeDelta = Vector2.Lerp(_initVec2, PressIconBg.rectTransform.sizeDelta, _pressTime / 0.35f);
            if (_pressTime >= 0.35f && !_openAnim)
            {
                _openAnim = true;
                // The _openAnim flag makes the pulse start only once. The yoyo scales to 1.3 and
                // back, 0.3 s each way.
                _tweener = _trans.DOScale(1.3f, 0.3f).SetLoops(999999, LoopType.Yoyo);
            }
        }
    }
    public void Move(Vector2 direction)
    {
        _trans.position = direction;
    }
    public void End(bool isFire)
    {
        _trans.gameObject.SetActive(false);
        _press = false;
        _pressTime = 0;
        _openAnim = false;
        // Killing without completing leaves the last scale in place, and MoveStart resets it to
        // one.
        _tweener.Kill(false);
    }
}
