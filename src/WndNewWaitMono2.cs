/*
 * An empty BaseMono subclass that adds no fields or members of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class WndNewWaitMono2 : BaseMono 
{
}
