/*
 * Moves its GameObject in a straight line over time seconds once Init is called. In arrival mode
 * it travels to PosParent, then reparents into it, plays CampGrid's join effect under child
 * AE_JoinTeam and removes only this component. In destroy mode it rises 0.5 units while fading
 * every sprite and label, then lowers CampGrid.Ins.count and destroys the object. The start point
 * is read in Init, so position must be set first.
 */
using UnityEngine;

public class LineTween : MonoBehaviour {

	public Transform PosParent;
	public Vector3 startPos;
	public Vector3 endPos;
	public float time;
	bool isbegin=false;
	float totaltime;
	bool isDestroy=false;
	public void Init(bool isdestroy){
		startPos = this.gameObject.transform.position;
		isDestroy = isdestroy;
		if(isDestroy){
			endPos=startPos+new Vector3(0,0.5f,0);
		}else{
			endPos=PosParent.position;
		}
		
		totaltime = 0;
		isbegin = true;
	}
	void Update(){
		if (isbegin) {
			totaltime+=Time.deltaTime;
			// Fraction of the run: with time 0.2 and 0.1 seconds elapsed it is 0.5, halfway along,
			// and in destroy mode alpha is 0.5.
			float s_time=totaltime/time;
			if(s_time<1){
				this.gameObject.transform.position=(1-s_time)*startPos+s_time*endPos;
				if(isDestroy){
					AlphaReduce(s_time);
				}
			}else{
				int posid=this.gameObject.GetComponent<lgHeroCardMag>().Posid;
				
				isbegin=false;
				if(isDestroy){
					
					print("Com[plete:"+posid+" ---Des");
					
					CampGrid.Ins.count--;
					Destroy(this.gameObject);
				}else{
					print("Com[plete:"+posid+" ---sucess");
					GameObject effectGo = GameObject.Instantiate(CampGrid.Ins.effect) as GameObject;
					effectGo.transform.parent = this.gameObject.transform.FindChild("AE_JoinTeam");
					effectGo.transform.localPosition = new Vector3(0, 0, 0);
					effectGo.transform.localScale = Vector3.one;
					effectGo.GetComponent<ParticleSystem>().Simulate(0);
					effectGo.GetComponent<ParticleSystem>().Play();
					
					
					lgHeroCardMag logic=this.gameObject.GetComponent<lgHeroCardMag>();
					this.gameObject.transform.parent=PosParent;
					this.gameObject.transform.localPosition=Vector3.zero;
					logic.SetIsDownCamp(true);
					
					DestroyObject(this);
				}
			}
		}
	}
	/// <summary>
	/// Alpha is set to 1 minus the fraction on each child sprite and label, reaching 0 at the end
	/// of the run.
	/// </summary>
	void AlphaReduce(float f){
		UISprite[] usp= this.gameObject.GetComponentsInChildren<UISprite>();
		for (int i = 0; i < usp.Length; i++) {
			Color sc=usp[i].color;
			sc.a=1-f;
			usp[i].color=sc;
		}
		UILabel[] ulb=this.gameObject.GetComponentsInChildren<UILabel>();
		for (int i = 0; i < ulb.Length; i++) {
			Color sc=ulb[i].color;
			sc.a=1-f;
			ulb[i].color=sc;
		}
	}
}
