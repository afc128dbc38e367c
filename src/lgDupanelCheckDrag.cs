/*
 * Accumulates drag deltas during a gesture and reports the total to the callback on release.
 */
using UnityEngine;

public class lgDupanelCheckDrag : MonoBehaviour  {
	private Vector2 perdrag = Vector2.zero;
	
	void OnDrag(Vector2 delta)  {
		perdrag += delta;
	}
	
	
	void OnDragFinished()  {
		if (myCB_OnDragFinished!=null){
			myCB_OnDragFinished(perdrag);
		}
		// Cleared so each gesture starts from zero.
		perdrag = Vector2.zero;
	}
	
	void OnPress(bool pressed)  {
		if (!pressed){
			OnDragFinished();
		}
	}

	public CB_OnDragFinished  myCB_OnDragFinished;
	private	  Vector3 pos;
}
