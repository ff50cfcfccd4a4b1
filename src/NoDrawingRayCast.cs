/*
 * A UI Graphic that never builds any vertices and ignores dirty marks, so it draws nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class NoDrawingRayCast : Graphic
{
    public override void SetMaterialDirty() { return; }
    public override void SetVerticesDirty() { return; }
    protected override void OnFillVBO(List<UIVertex> vbo)
    {
        vbo.Clear();
    }
}
