/*
 * Receives mouse presses on this object's collider; the handler body is empty.
 */
using UnityEngine;

public class fbcheck : MonoBehaviour
{

    void OnMouseDown()
    {
    }
}
