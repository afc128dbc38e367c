/*
 * Enumerates integer-backed platform ids, with develop as 0.
 */
using UnityEngine;

public class platformCfg  {

    public enum PF_ID
    { 
        develop = 0,//开发测试
        tbt = 1,
        p_91 = 2,
        pp = 3,
    }
}
