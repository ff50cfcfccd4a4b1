/*
 * Drops a pooled ShadowPrefab copy at the object's position and rotation whenever it has moved
 * more than MoveDelta since the last copy, or since it was enabled.
 */
using UnityEngine;

public class FxMoveShadow : MonoBehaviour
{

    public GameObject ShadowPrefab;
    public float MoveDelta;

    Vector3 _startPos;
    Transform _trans;
    void Awake()
    {
        _trans = transform;
    }
    void OnEnable()
    {
        _startPos = _trans.position;
    }

    void Update()
    {
        // Squared lengths are compared, so a MoveDelta of 0.5 triggers beyond 0.25.
        if (Vector3.SqrMagnitude(_trans.position - _startPos) > MoveDelta * MoveDelta)
        {
            _startPos = _trans.position;
            CreateShadow();
        }
    }

    private void CreateShadow()
    {
        var go = GamePool.instance.GetGO(ShadowPrefab.name, true);
        go.transform.position = _trans.position;
        go.transform.rotation = _trans.rotation;
    }
}
