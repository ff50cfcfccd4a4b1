/*
 * Base for UI panels tied to the local player. Start waits frame by frame until the local player
 * exists, then calls the virtual Init, and Unity's OnDisable and OnDestroy forward to overridable
 * hooks. Open and Close run an optional callback before toggling the GameObject.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using Beebyte.Obfuscator;


public enum ShowUIType
{
    CrystalKey,
    Muzzle
}

public class ShowUI : MonoBehaviour
{
    public ShowUIType uiType;
    private Action closeAction;
    private Action openAction;

    IEnumerator Start()
    {
        while (PlayerCtrl.LocalPlayerInstance == null)
        {
            yield return null;
        }
        Init();
    }

    /// <summary>
    /// The callback runs before deactivation, so it still sees the panel active.
    /// </summary>
    public void Close()
    {
        if (closeAction != null)
            closeAction();
        gameObject.SetActive(false);
    }

    public void Open()
    {
        if (openAction != null)
            openAction();
        gameObject.SetActive(true);
    }

    public virtual void Init()
    {
      
    }
    /// <summary>
    /// 禁用时调用
    /// </summary>
    public virtual void OnUIDisable()
    {

    }
    /// <summary>
    /// 销毁前调用
    /// </summary>
    public virtual void OnUIDestroy()
    {

    }

    void OnDisable()
    {
        OnUIDisable();
    }
    void OnDestroy()
    {
        OnUIDestroy();
    }
}
