/*
 * One row of the arena ranking list: the caller fills rank, name and level, and ranks 1 to 3
 * replace the rank number with a crown sprite.
 */
using UnityEngine;

public class PVPRankListItem : MonoBehaviour
{
	public UILabel RankCount;
	public UILabel Name;
	public UILabel Level;
	public UISprite Crown;
	public string CrownAtlas;
	public string[] CrownSprite;
	
	private int RankPos;
	
	public void SetRankCount(int nCount)
	{ 
		RankPos = nCount;
		RankCount.text = nCount.ToString();
		SetCrown();
	}
	
	public void SetPlayerName(string sName, int quality)
	{
		Name.text = UIStringMag.inst.UI_QualityFrontColor[quality - 1] + sName;
	}
	
	public void SetPlayerLevel(int nLevel)
	{
		Level.text = "Lv." + nLevel.ToString();
	}
	
	/// <summary>
	/// Reads RankPos, so it must run after the rank is stored. Rank 1, 2 or 3 picks
	/// CrownSprite[rank-1] from CrownAtlas and blanks the number label. Any other rank hides the
	/// crown and keeps the digits.
	/// </summary>
	public void SetCrown()
	{
		Crown.gameObject.SetActive(true);
		switch(RankPos)
		{
			case 1:
				Crown.atlas = lgAtlasMag.inst.GetThisAtlas(CrownAtlas);
				Crown.spriteName = CrownSprite[0];
				RankCount.text = string.Empty;
				break;
			case 2:
				Crown.atlas = lgAtlasMag.inst.GetThisAtlas(CrownAtlas);
				Crown.spriteName = CrownSprite[1];
				RankCount.text = string.Empty;
				break;
			case 3:
				Crown.atlas = lgAtlasMag.inst.GetThisAtlas(CrownAtlas);
				Crown.spriteName = CrownSprite[2];
				RankCount.text = string.Empty;
				break;
			default:
				Crown.gameObject.SetActive(false);
				break;
		}
	}
	
	void Start()
	{
	}
	
	void Update()
	{
	}
}
