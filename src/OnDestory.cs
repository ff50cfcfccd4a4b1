using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pooled floating text: it rises to local y = 2 over _destoryTime, then returns itself through
/// BuildingPoolTick.
/// </summary>
public class OnDestory : MonoBehaviour
{
    public float _destoryTime = 0f;
    public TextMesh text;
    Tweener tweener;
    // Start is called before the first frame update
    void Start()
    {
        text.fontSize = 0;
        text.fontStyle = FontStyle.Normal;

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnEnable()
    {
        
        // Restarted on every enable because pooled objects are re-enabled. DOLocalMoveY moves to y
        // = 2, not by 2.
        tweener = transform.DOLocalMoveY(2,_destoryTime).SetEase(Ease.Linear).OnComplete(() =>
        {
            GetComponent<BuildingPoolTick>().DestorySelf();
        });
    }
    public void OnDisable()
    {
        // Killing on disable stops OnComplete from returning an object that is already inactive.
        if (tweener.IsPlaying())
        {
            tweener.Kill();
        }
    }
}
