/*
 * Tracks the game phase as a scene-wide singleton. Assigning curState shows and hides the start,
 * gaming and game-over UI objects, and Update adds frame time to gameStartTime only while the
 * phase is gs_gaming.
 */
using UnityEngine;

public class gameState: MonoBehaviour
{
	public enum game_state{
		gs_loading = 1,
		gs_start = 2,
		gs_gaming = 3,
		gs_gameend = 4,
		gs_max,
	}
	
	/// <summary>
	/// Starts at 0, which matches no listed phase, so the first assignment in Start always gets
	/// past the setter's equality check.
	/// </summary>
	private game_state _curState;
	
	public GameObject ui_gameStart;
	public GameObject ui_gaming;
	public GameObject ui_gameOver;
	
	
	public GameObject hostHero;	
	
	static public gameState Inst = null;
	static public gameState inst{
		get{
			return Inst;
		}
	}
	
		
	public game_state curState
	{
		get{
			return _curState;
		}
		set{
			// Assigning the current phase again changes nothing, including the timer.
			if(_curState == value) return ;
			
			_curState = value;
			
			if(_curState == game_state.gs_start) 
			{ 
				ui_gameOver.SetActive(false);
				ui_gameStart.SetActive(true);
				
				gameStartTime = 0;
			}
			
			
			if(_curState == game_state.gs_gaming) 
			{ 
				ui_gaming.SetActive(true);
				ui_gameStart.SetActive(false);
				ui_gameOver.SetActive(false);
			}
			
			if(_curState == game_state.gs_gameend) 
			{
				ui_gameStart.SetActive(false);
				ui_gameOver.SetActive(true);
			}
		}
	}
			
	public float gameStartTime;
	
	void Start () {
		Inst = this;
		
		
		gameStartTime = 0;
		curState = game_state.gs_start;
	}
	
	
	void updateGameLogic()
	{
	}
	
	// Update is called once per frame
	void Update () {
		
		if(curState == game_state.gs_gaming)
		{
			updateGameLogic();
			
			gameStartTime += UnityEngine.Time.deltaTime;
		}
		
	}
}
