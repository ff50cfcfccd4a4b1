/*
 * Component holding two materials assigned in the Inspector, an old one and a new one, with no
 * logic of its own.
 */
using UnityEngine;

public class SearchMaterial : MonoBehaviour {
    public Material OldMaterial;
    public Material NewMaterial;
}
