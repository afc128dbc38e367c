/*
 * Declares the callback type that receives the total drag, as a Vector2, once a drag has finished.
 */
using UnityEngine;

public delegate void CB_OnDragFinished(Vector2 totalDrag);
