/*
 * Declares an empty Unity component that holds no fields and runs no code.
 */
using UnityEngine;

public class QRCode : MonoBehaviour {


}
