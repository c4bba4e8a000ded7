/*
 * Declares an empty MonoBehaviour with no fields or callbacks.
 */
using UnityEngine;

public class Menu2D : MonoBehaviour
{
}
