/*
 * Writes a second count into a label as zero-padded hours:minutes:seconds, and lazily creates one
 * shared instance on first access.
 */
using UnityEngine;

public class lgDefine : ScriptableObject {
    #region pattern
        private static lgDefine Inst = null;
	    public static lgDefine inst
	    {
	        get
	        {
	            if(Inst == null)
                    Inst = lgDefine.CreateInstance<lgDefine>();
	            return Inst;
	        }
	    }
    #endregion

    public static void defineFormatTime(int sec,UILabel uiSecMinHour)
    {
        if(sec < 0)
            sec = 0;
        // Negative input shows as zero; 3725 seconds gives 62 minutes, then 1 hour, so the label
        // reads 01:02:05.
        int min = sec / 60;
		sec %= 60;
		int hour = min / 60;
		min %= 60;
		uiSecMinHour.text = hour.ToString ("00")
			+   ":"+(min).ToString ("00")
				+ ":" + (sec).ToString ("00");

    }
    
	void Start () {
	
	}
	
	void Update () {
	
	}
}
