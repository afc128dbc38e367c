/*
 * Runs a role's once-per-second health and mana regeneration and builds damage results for its
 * normal attacks and skill effects. Start takes the role logic and its property object. Update
 * then adds up frame time and calls the regeneration step, which reads final (maximum) and current
 * ("age") property values and writes clamped current values back. The damage builders read the
 * attacker side from mProp, or from recvProp.propList when a recvProp is passed, and the defender
 * side from the target's propIO. They pass the numbers through the static formulas and return a
 * filled xdDamageInfo. mProp must be set through Start or setPropIO before Update or any damage
 * method runs, since each of them calls into it.
 */
using UnityEngine;
using System.Collections.Generic;

//角色行为事件内部执行类
public class roleBehaviorEventInner
{

    //角色基础数据
    public xdBaseRoleLogic mLg = null;
	/// <summary>
	/// Property object that regeneration and every attacker-side read go through; Start takes it
	/// from the role and setPropIO replaces it.
	/// </summary>
	public xdRolePropIOPut mProp=null;

    //健康恢复系数，负数则减少恢复效果
    public float reduceRecHealth = 0;
    //健康恢复系数作用时间,在改时间段内并受系数作用影响
    public float reduceRecHealthAge = 0;
    //计时器
    private float recoveryAge = 0;

    //属性变更时的事件缓存列表
    public List<xdRolePropIOPut> mUpdateEventPropList = new List<xdRolePropIOPut>(0);

    /// <summary>
    /// Leaves mLg and mProp null, so Start or setPropIO has to run before the role ticks or deals
    /// damage.
    /// </summary>
    public roleBehaviorEventInner()
    {
    }
    //初始化
    public void Start(xdBaseRoleLogic lg)
    {
        mLg = lg;
        // A null lg leaves mProp unchanged, and Update then returns early on every frame because
        // of the !mLg check.
        if (mLg)
        {
            // From here on, regeneration reads and writes, and attacker stats come from, the
            // role's own propIO.
            mProp = mLg.propIO;
        }

    }
    //行为事件内部执行主入口
    public void Update()
    {
        // A missing, recycled or dead role skips the whole tick, so neither the regeneration timer
        // nor the potion timer moves while it stays that way.
        if ((!mLg)||(mLg.mRecycleFlag)||(mLg.isRoleDead()))
        {
            //回收标志为真
            return;
        }
        
        //恢复时间计算
        recoveryAge += Time.deltaTime;
        // The potion window counts down every live frame, in real time, while regeneration itself
        // fires only once per second.
        reduceRecHealthAge -= Time.deltaTime;
        // The test is strictly greater than 1, so at 60 fps it fires on about the 61st frame.
        if (recoveryAge > 1)
        {
            //1秒恢复一次
            if (reduceRecHealthAge < 0)
            {
                // Keeps the potion timer from running far negative; at 0, recoveryHealthMana takes
                // the normal path because it tests for greater than 0.
                reduceRecHealthAge = 0;
            }
            // Resetting to 0 instead of subtracting 1 drops the overshoot, so each regeneration
            // period runs slightly past one second.
            recoveryAge = 0;
            //恢复健康和法力
            recoveryHealthMana();


        }
    }

    /// <summary>
    /// 加剂属性事件变更
    /// </summary>
    /// <param name="ioPut"></param>
    public void setPropIO(xdRolePropIOPut ioPut)
    {
        // Every later regeneration step and damage calculation reads from this object.
        mProp = ioPut;
    }
    public void setProp(xdRolePropSpc.xdRoleProp prop)
    {
        // Forwards base properties to the current mProp, so mProp must already be set.
        mProp.setBaseProp(prop);
    }
    //恢复健康法力值
    private void recoveryHealthMana()
    {
        //new val=old val+recovery val*recovery linear
        //健康值恢复
        float pn = mProp.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpHealth);//存储上限
        // pp is the current health; pn, the final maximum, serves both as the cap and as the base
        // for percentage regeneration.
        float pp = mProp.getAgeProp(xdRolePropSpc.enuXdRoleProp.rpHealth);
        // Inside a potion window the normal amount is scaled by reduceRecHealth: flat 5, percent
        // 0.01 and max 1000 give v = 15, and reduceRecHealth -0.5 then subtracts 7.5 per second,
        // while 0 stops regeneration for the window.
        if (reduceRecHealthAge > 0)
        {
            //受药剂作用,负数减少恢复效果,按照比例
            float v = mProp.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpHealthRecv) 
                + mProp.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpHealthRecvPre) * pn;
            pp += v * reduceRecHealth;
        }
        else
        {
            // Outside a window the flat and percent terms are added unscaled: with the same
            // numbers, 5 + 1000 * 0.01 = 15 per second.
            pp += mProp.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpHealthRecv);
            pp += pn * mProp.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpHealthRecvPre);
        }
        // Clamps health into [0, pn], so a negative potion factor can drain to 0 but never below
        // it, and regeneration never overfills.
        pp = Mathf.Max(Mathf.Min(pn, pp), 0);
        mProp.setAgeProp(xdRolePropSpc.enuXdRoleProp.rpHealth, pp);

        //法力值恢复
        float pp_m = mProp.getAgeProp(xdRolePropSpc.enuXdRoleProp.rpMana);
        // Mana regenerates only by the flat rpManaRecv amount, and the potion factor does not
        // apply to it.
        pp_m += mProp.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpManaRecv);
        // Clamps mana into [0, final rpMana] in the same way as health.
        pp_m = Mathf.Max(Mathf.Min(mProp.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpMana), pp_m), 0);
        mProp.setAgeProp(xdRolePropSpc.enuXdRoleProp.rpMana, pp_m);
    }
    //健康法力值边界判断
    private void checkHealthManaMinMax()
    {
    }
    //战斗有关
    //预处理穿透和公式计算
    //穿透值小于零时减少防御数值，否则用防御抵消穿透
    public static float penetrateFunc(float def,float ptra)
    {
        // The result goes negative when penetration exceeds defense: def 30 and ptra 50 give -20.
        float rt = def - ptra;
        return rt;
    }

    /// <summary>
    /// Converts an attack into damage through a level-based constant and the defense left after
    /// penetration.
    /// </summary>
    public static float damageFunc(float attack, float def,float ptra, float attackManLv)
    {
        //Defense回避大于0时为正
        if (def < 0)
        {
            // Negative defense is raised to 0 first, so only penetration can push the effective
            // defense below zero.
            def = 0;
        }
        def = penetrateFunc(def, ptra);
        // For level 10, kValue = 14.5 * 10 + 100 = 245.
        float kValue = 14.5f * attackManLv + 100;
        float rt = 0;
        if (def < 0)
        {
            // Negative effective defense increases damage: def -20 at level 10 gives attack *
            // 265/245, about 1.08x.
            rt = attack * ((kValue - def) / kValue);
        }
        else
        {
           // Positive defense reduces damage: def 245 at level 10 halves it, so an attack of 100
           // becomes 50.
           rt= attack * (kValue / (kValue + def));
        }

        //最小值为1
        if (rt < 1)
        {
            // Every result below 1, including one from a zero or negative attack, is raised to 1.
            rt = 1;
        }
        return rt;

    }
    //真实伤害
    public static float damageRealFunc(float attack, float realDefensePre)
    {
        // Scales by 500/(r+500): r = 500 halves the attack, and r = 100 leaves 500/600 of it.
        float rt = attack;              
        // A zero or negative ratio leaves the attack unchanged, so callers that pass 0 get only
        // the minimum of 1 applied.
        if (realDefensePre > 0)
        {
            rt *= 500 / (realDefensePre + 500);
        }
        if (rt < 1)
        {
            rt = 1;
        }
        return  rt;
    }

    public xdRolePropSpc.xdDamageInfo getDamage(xdBaseRoleLogic hitLgObj,xdRolePropSpc.xdRoleProp recvProp)
    {
        // Chooses the damage kind from the base, not the final, rpDamageSort: values of 0 or less
        // give physical, values above 1 give real, and anything in (0, 1], such as 0.5 or exactly
        // 1, gives magic.
        float sort = mProp.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpDamageSort);
        //物理伤害
        if (sort <= 0)
        {
            return getPhysiclDamage(hitLgObj,recvProp);
        }
        if (sort > 1)
        {
            return getRealDamage(hitLgObj,recvProp);
        }
        return getMagicDamage(hitLgObj,recvProp);
    }
    //物理伤害计算
    public xdRolePropSpc.xdDamageInfo getPhysiclDamage(xdBaseRoleLogic hitLgObj,xdRolePropSpc.xdRoleProp recvProp)
    {
        xdRolePropSpc.xdDamageInfo dInfo = new xdRolePropSpc.xdDamageInfo();
        // The target dodges when the roll in [0,1] is at or below its rpDodgePre, so values of 1
        // or more dodge every time and negative values never dodge.
        float DodgePre = hitLgObj.propIO.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpDodgePre);
        //目标的回避率小于命中率 命中
        dInfo.type = (Random.Range(0f, 1f) > DodgePre) ? xdRolePropSpc.xdDamageTyp.normal : xdRolePropSpc.xdDamageTyp.dodge;
        // A dodge returns damage 0 but still carries the physical attack type and normal type2 set
        // at the end.
        if (dInfo.type == xdRolePropSpc.xdDamageTyp.dodge)
        {
            //Defence
            dInfo.damage = 0;
        }
        else
        {
            //武将等级   
            float attackManLv = mProp.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpLevel);
            //攻击值
            float attack = (recvProp == null) ? mProp.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpAttack) : recvProp.propList[11];
            //衰减3 5 7 10 15
            float AttackVal = Mathf.Abs(attack);
            //偏差系数
            if (AttackVal < 20)
            {
                // The variance band depends on |attack|: 25 falls in the ±15% band and ends up
                // between 21.25 and 28.75, while 50 and above vary by only ±5%.
                attack += attack * Random.Range(-0.2f, 0.2f);
            }
            else if (AttackVal < 30)
            {
                attack += attack * Random.Range(-0.15f, 0.15f);
            }
            else if (AttackVal < 40)
            {
                attack += attack * Random.Range(-0.1f, 0.1f);
            }
            else if (AttackVal < 50)
            {
                attack += attack * Random.Range(-0.07f, 0.07f);
            }
            else
            {
                attack += attack * Random.Range(-0.05f, 0.05f);
            }
            //攻击防守值
            float def = hitLgObj.propIO.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpDefense);
            //穿透值
            float ptra = (recvProp == null)?mProp.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpDefenseSpPre):recvProp.propList[9];
            // Uses the randomized attack, the target's rpDefense and the attacker's penetration,
            // taken from propList[9] when recvProp is given.
            dInfo.damage = damageFunc(attack, def, ptra, attackManLv);

            //暴击伤害计算
            float critHitP = (recvProp == null)?mProp.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpAttackDblHitPre):recvProp.propList[(int)xdRolePropSpc.enuXdRoleProp.rpAttackDblHitPre];
            // The crit roll is separate from the dodge roll, and a crit chance of 1 or more makes
            // every hit a crit.
            if (Random.Range(0f, 1f) > critHitP)
            {
                dInfo.type = xdRolePropSpc.xdDamageTyp.normal;
            }
            else
            {
                // The crit multiplier is applied after damageFunc's minimum of 1, so a multiplier
                // of 2 doubles the damage and one below 1 can push it under 1.
                dInfo.type = xdRolePropSpc.xdDamageTyp.critical;
                //双倍击中
                dInfo.damage *= (recvProp == null) ? mProp.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpAttackDblPre) : recvProp.propList[14];
            }
        }
        //攻击类型
        dInfo.attackType = xdRolePropSpc.xdDamageAttackTyp.physical;
        //伤害属性
        dInfo.type2 = xdRolePropSpc.xdDamageTyp.normal;
        // The result is always labelled physical with type2 normal.
        return dInfo;
    }
    //法术伤害计算
    public xdRolePropSpc.xdDamageInfo getMagicDamage(xdBaseRoleLogic hitLgObj,xdRolePropSpc.xdRoleProp recvProp)
    {
        xdRolePropSpc.xdDamageInfo dInfo = new xdRolePropSpc.xdDamageInfo();
        float DodgePre = hitLgObj.propIO.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpDodgePre);
        //目标的回避率小于命中率 命中
        dInfo.type = (Random.Range(0f, 1f) > DodgePre) ? xdRolePropSpc.xdDamageTyp.magic : xdRolePropSpc.xdDamageTyp.dodge;
        if ( dInfo.type == xdRolePropSpc.xdDamageTyp.dodge)
        {
            //Defence
            dInfo.damage=0;           
        }
        else
        {

            //武将等级
            float attackManLv = mProp.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpLevel);
            //攻击值
            float attack = (recvProp == null)?mProp.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpAttack):recvProp.propList[11];
            //衰减3 5 7 10 15
            float AttackVal = Mathf.Abs(attack);
            //偏差系数
            if (AttackVal < 20)
            {
                attack += attack * Random.Range(-0.2f, 0.2f);
            }
            else if (AttackVal < 30)
            {
                attack += attack * Random.Range(-0.15f, 0.15f);
            }
            else if (AttackVal < 40)
            {
                attack += attack * Random.Range(-0.1f, 0.1f);
            }
            else if (AttackVal < 50)
            {
                attack += attack * Random.Range(-0.07f, 0.07f);
            }
            else
            {
                attack += attack * Random.Range(-0.05f, 0.05f);
            }
            //攻击防守值
            float def = hitLgObj.propIO.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpMagicDefense);//法术防御             
            //穿透值
            float ptra = (recvProp == null)?mProp.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpMagicDefenseSpPre):recvProp.propList[10];
            // The same level-based formula as physical damage, with magic defense in place of
            // physical defense.
            dInfo.damage = damageFunc(attack, def, ptra, attackManLv);
            //暴击伤害计算
            float critHitP = (recvProp == null)?mProp.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpAttackDblHitPre):recvProp.propList[(int)xdRolePropSpc.enuXdRoleProp.rpAttackDblHitPre];
            if (Random.Range(0f, 1f) > critHitP)
            {
                dInfo.type = xdRolePropSpc.xdDamageTyp.magic;
            }
            else
            {
                dInfo.type = xdRolePropSpc.xdDamageTyp.critical;
                //双倍击中
                dInfo.damage *= (recvProp == null)?mProp.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpAttackDblPre):recvProp.propList[14];
            }

        }
        //攻击类型
        dInfo.attackType = xdRolePropSpc.xdDamageAttackTyp.physical;
        //伤害属性
        dInfo.type2 = xdRolePropSpc.xdDamageTyp.magic;
        // attackType stays physical here too; only type and type2 mark the result as magic.
        return dInfo;
    }
    //真实伤害计算
    public xdRolePropSpc.xdDamageInfo getRealDamage(xdBaseRoleLogic hitLgObj,xdRolePropSpc.xdRoleProp recvProp)
    {
        xdRolePropSpc.xdDamageInfo dInfo = new xdRolePropSpc.xdDamageInfo();
        float DodgePre = hitLgObj.propIO.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpDodgePre);
        //目标的回避率小于命中率 命中
        dInfo.type = (Random.Range(0f, 1f) > DodgePre) ? xdRolePropSpc.xdDamageTyp.magic : xdRolePropSpc.xdDamageTyp.dodge;
        if ( dInfo.type == xdRolePropSpc.xdDamageTyp.dodge)
        {
            //Defence
            dInfo.damage=0;           
        }
        else
        {    
            //攻击值
            float attack = (recvProp == null)?mProp.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpAttack):recvProp.propList[11];
            //衰减3 5 7 10 15
            float AttackVal = Mathf.Abs(attack);
            //偏差系数
            if (AttackVal < 20)
            {
                attack += attack * Random.Range(-0.2f, 0.2f);
            }
            else if (AttackVal < 30)
            {
                attack += attack * Random.Range(-0.15f, 0.15f);
            }
            else if (AttackVal < 40)
            {
                attack += attack * Random.Range(-0.1f, 0.1f);
            }
            else if (AttackVal < 50)
            {
                attack += attack * Random.Range(-0.07f, 0.07f);
            }
            else
            {
                attack += attack * Random.Range(-0.05f, 0.05f);
            }
            
            // Passing 0 means no defense or level applies; only the minimum of 1 is enforced
            // before any crit multiplier.
            dInfo.damage = damageRealFunc(attack,0);

            //暴击伤害计算
            float critHitP = (recvProp == null)?mProp.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpAttackDblHitPre):recvProp.propList[(int)xdRolePropSpc.enuXdRoleProp.rpAttackDblHitPre];
            if (Random.Range(0f, 1f) > critHitP)
            {
                dInfo.type = xdRolePropSpc.xdDamageTyp.real;
            }
            else
            {
                dInfo.type = xdRolePropSpc.xdDamageTyp.critical;
                //双倍击中
                dInfo.damage *= (recvProp == null)?mProp.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpAttackDblPre):recvProp.propList[14];
            }

        }
        //攻击类型
        dInfo.attackType = xdRolePropSpc.xdDamageAttackTyp.physical;
        //伤害属性
        dInfo.type2 = xdRolePropSpc.xdDamageTyp.real;
        // type2 real identifies this result even when type was changed to critical.
        return dInfo;
    }
    /// <summary>
    /// 技能伤害效果
    //帮派神功增加特殊伤害，也包含治疗效果
    /// </summary>
    /// <param name="skillEffect"></param>
    /// <param name="hitLgObj"></param>
    /// <returns></returns>
    public xdRolePropSpc.xdDamageInfo getSkillEffectDamage(xdSkillEffect skillEffect,xdBaseRoleLogic hitLgObj,xdRolePropSpc.xdRoleProp recvProp)
    {
        //设置伤害属性
        float sort = mProp.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpDamageSort);
        // Chooses the calculation from the skill template's effect type; set_normal falls back to
        // a plain physical attack with its dodge and crit rolls and ignores the skill
        // coefficients.
        switch (skillEffect.effTplIf.effectType)
        {
            case shengXiaoType.set_magicDamage://法术伤害
                return getSkillMagicDamage(skillEffect, hitLgObj, recvProp);
            case shengXiaoType.set_realDamage://真实伤害
                return getSkillRealDamage(skillEffect, hitLgObj, recvProp);
            case shengXiaoType.set_lifeRec://治疗
                return getSkillCureDamage(skillEffect, hitLgObj, recvProp);
            case shengXiaoType.set_magicRec://法力回复
                return getSkillCureMagDamage(skillEffect, hitLgObj, recvProp);
            case shengXiaoType.set_normal://物理伤害
                return getPhysiclDamage(hitLgObj, recvProp);
        }
        //其他情况当作技能物理伤害处理
        return getSkillPhysiclDamage(skillEffect, hitLgObj, recvProp);
    }
    //技能物理伤害
    private xdRolePropSpc.xdDamageInfo getSkillPhysiclDamage(xdSkillEffect skillEffect, xdBaseRoleLogic hitLgObj,xdRolePropSpc.xdRoleProp recvProp)
    {       
        xdRolePropSpc.xdDamageInfo dInfo;
        float fillMax = skillEffect.effTplIf.spellModifyValue;//技能系数
        float fillbase = skillEffect.effTplIf.lvlEffectValue;//技能加成基数
        // impact_type selects which attacker property scales the skill, either read through mProp
        // or used directly as an index into recvProp.propList.
        float AttackValue = (recvProp == null)?mProp.getFinalProp((xdRolePropSpc.enuXdRoleProp)skillEffect.effTplIf.impact_type):recvProp.propList[skillEffect.effTplIf.impact_type]; //攻击力值
        
        // Scaled value = property * spellModifyValue + lvlEffectValue: 200 * 1.5 + 30 = 330.
        AttackValue = (AttackValue * fillMax) + fillbase;
        //玩家等级
        float MagicManLv = mProp.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpLevel);
        //攻击防守值
        float defs = hitLgObj.propIO.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpDefense);
        //穿透值
        float ptra = (recvProp == null)?mProp.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpDefenseSpPre):recvProp.propList[9];
        float realDef = hitLgObj.propIO.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpRealDefensePre);

        // Applies physical defense and then the target's real-defense ratio, with no dodge, crit
        // or variance: 330 at level 10 against def 245 gives 165, and real defense 100 brings it
        // to 137.5.
        dInfo.damage=damageRealFunc(damageFunc(AttackValue, defs, ptra, MagicManLv),realDef);
        dInfo.type = xdRolePropSpc.xdDamageTyp.normal;
        //攻击类型:技能伤害
        dInfo.attackType = xdRolePropSpc.xdDamageAttackTyp.skill;
        //伤害属性
        dInfo.type2 = xdRolePropSpc.xdDamageTyp.normal;
        return dInfo;
    }
    //技能法术伤害
    private xdRolePropSpc.xdDamageInfo getSkillMagicDamage(xdSkillEffect skillEffect, xdBaseRoleLogic hitLgObj,xdRolePropSpc.xdRoleProp recvProp)
    {
        xdRolePropSpc.xdDamageInfo dInfo;
        float fillMax = skillEffect.effTplIf.spellModifyValue;//技能系数
        float fillbase = skillEffect.effTplIf.lvlEffectValue;//技能加成基数
        float AttackValue = (recvProp == null)?mProp.getFinalProp((xdRolePropSpc.enuXdRoleProp)skillEffect.effTplIf.impact_type):recvProp.propList[skillEffect.effTplIf.impact_type]; //攻击力值
        AttackValue = (AttackValue * fillMax) + fillbase;
        //玩家等级
        float MagicManLv = mProp.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpLevel);
        //攻击防守值
        float defs = hitLgObj.propIO.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpMagicDefense);//法术防御
        //穿透值
        float ptra = (recvProp == null)?mProp.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpMagicDefenseSpPre):recvProp.propList[10];
        float realDef = hitLgObj.propIO.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpRealDefensePre);

        // The same two-stage reduction as skill physical damage, but with magic defense and magic
        // penetration from propList[10].
        dInfo.damage=damageRealFunc(damageFunc(AttackValue, defs, ptra, MagicManLv),realDef);
        dInfo.type = xdRolePropSpc.xdDamageTyp.magic;
        //攻击类型:技能伤害
        dInfo.attackType = xdRolePropSpc.xdDamageAttackTyp.skill;
        //伤害属性 法术
        dInfo.type2 = xdRolePropSpc.xdDamageTyp.magic;
        return dInfo;
    }
    //技能真实伤害
    private xdRolePropSpc.xdDamageInfo getSkillRealDamage(xdSkillEffect skillEffect, xdBaseRoleLogic hitLgObj,xdRolePropSpc.xdRoleProp recvProp)
    {
        xdRolePropSpc.xdDamageInfo dInfo;
        float fillMax = skillEffect.effTplIf.spellModifyValue;//技能系数
        float fillbase = skillEffect.effTplIf.lvlEffectValue;//技能加成基数
        float AttackValue = (recvProp == null)?mProp.getFinalProp((xdRolePropSpc.enuXdRoleProp)skillEffect.effTplIf.impact_type):recvProp.propList[skillEffect.effTplIf.impact_type]; //攻击力值
        AttackValue = (AttackValue * fillMax) + fillbase;
        // Skips every defense, so only the minimum of 1 limits the scaled value.
        dInfo.damage=damageRealFunc(AttackValue, 0);
        dInfo.type = xdRolePropSpc.xdDamageTyp.real;
        //攻击类型:技能伤害
        dInfo.attackType = xdRolePropSpc.xdDamageAttackTyp.skill;
        //伤害属性  真实伤害
        dInfo.type2 = xdRolePropSpc.xdDamageTyp.real;
        return dInfo;
    }
    #region 治疗类
    //治疗
    //公式 属性值*技能系数+技能加成基数
    private xdRolePropSpc.xdDamageInfo getSkillCureDamage(xdSkillEffect skillEffect, xdBaseRoleLogic hitLgObj,xdRolePropSpc.xdRoleProp recvProp)
    { 
        xdRolePropSpc.xdDamageInfo dInfo;
        float fillMax = skillEffect.effTplIf.spellModifyValue;//技能系数
        float fillbase = skillEffect.effTplIf.lvlEffectValue;//技能加成基数
        float AttackValue = (recvProp == null)?mProp.getFinalProp((xdRolePropSpc.enuXdRoleProp)skillEffect.effTplIf.impact_type):recvProp.propList[skillEffect.effTplIf.impact_type]; //攻击力值
        AttackValue = (AttackValue * fillMax) + fillbase;
        // Heal amount is the scaled value with no minimum and no target stats, so a zero or
        // negative coefficient gives a zero or negative heal.
        dInfo.damage = AttackValue;
        dInfo.type = xdRolePropSpc.xdDamageTyp.recovery;
        //攻击类型:技能伤害
        dInfo.attackType = xdRolePropSpc.xdDamageAttackTyp.skill;
        //内部类型,回复/真实
        dInfo.type2 = xdRolePropSpc.xdDamageTyp.recovery;
        return dInfo;
    }
    //法术治疗
    private xdRolePropSpc.xdDamageInfo getSkillCureMagDamage(xdSkillEffect skillEffect, xdBaseRoleLogic hitLgObj,xdRolePropSpc.xdRoleProp recvProp)
    {
        xdRolePropSpc.xdDamageInfo dInfo;

        // Always returns 0; type2 recoveryMagic is what marks this as a mana-recovery result, and
        // the skill and target are not read.
        dInfo.damage = 0;
        dInfo.type = xdRolePropSpc.xdDamageTyp.magic;
        //攻击类型:技能伤害
        dInfo.attackType = xdRolePropSpc.xdDamageAttackTyp.skill;
        dInfo.type2 = xdRolePropSpc.xdDamageTyp.recoveryMagic;
        return dInfo;
    }
    #endregion
}
