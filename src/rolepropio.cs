/*
 * Keeps a role's numeric properties in three layers: base values, current values, and a list of
 * modifier records whose entries are summed onto the base to give final values. Every write to a
 * base or current slot also stores a shadow equal to value plus slot index plus checkOffset. The
 * getters compare the two, and when they differ by more than 2 they call
 * judgeSys.Ins.ask_report_waigua and use the value recovered from the shadow. Setters push changed
 * final walk speed and rpAttackCDTime to the owning role logic mLg and run its health-change
 * callbacks.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Empty component; the property logic lives in xdRolePropIOPut below.
/// </summary>
public class xdRolePropIO : MonoBehaviour {
	
	// Use this for initialization 
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {		
	}
}

public class xdRolePropIOPut
{
	/// <summary>
	/// Number of slots the bulk methods copy and sum; each propList must hold at least this many.
	/// </summary>
	const int propCount = 41;
	const float checkOffset = 13.3f;

	/// <summary>
	/// When true, setAgeProp ignores single health writes; the bulk overload does not check it.
	/// </summary>
	public bool controlHealth;
	public int career;
	public int race;
	public float eventAge;
	public xdBaseRoleLogic mLg;

	int iPropName;
	float v;
	int ei;

	public xdRolePropSpc.xdRoleProp ageProp = new xdRolePropSpc.xdRoleProp();
	public xdRolePropSpc.xdRoleProp baseProp = new xdRolePropSpc.xdRoleProp();
	public List<xdRolePropSpc.xdRoleProp> addPropList = new List<xdRolePropSpc.xdRoleProp>();
	public List<xdRolePropIOPut> addPropEvent = new List<xdRolePropIOPut>();
	public string propName = string.Empty;

	xdRolePropSpc.xdRoleProp checkBackProp = new xdRolePropSpc.xdRoleProp(checkOffset);
	xdRolePropSpc.xdRoleProp checkBackAgeProp = new xdRolePropSpc.xdRoleProp(checkOffset);

	public void OnDestroy()
	{
		mLg = null;
		addPropEvent.Clear();
		addPropList.Clear();
	}

	/// <summary>
	/// Runs every non-null callback in mLg's health-change list, passing mLg; callers check mLg
	/// first.
	/// </summary>
	void callHealthChgFunc()
	{
		xdBaseRoleLogic.funcByHealthChg func = null;

		for(int i=0; i<mLg.nXzFuncByHealthChgList.Count; i++)
		{
			func = mLg.nXzFuncByHealthChgList[i];

			if(func != null)
				func(mLg);
		}
	}

	/// <summary>
	/// Starts from the base value, or its shadow-recovered value, adds this slot of every modifier,
	/// and floors the listed properties at 1: base 5.5 with modifiers -3 and -4 gives -1.5,
	/// returned as 1 for rpWalkSpeed.
	/// </summary>
	public float getFinalProp(xdRolePropSpc.enuXdRoleProp propName)
	{
		iPropName = (int)propName;
		v = baseProp.propList[iPropName];

		// For slot 2 set to 5 the shadow is 5 + 2 + 13.3 = 20.3, so diff is 0; if the base later
		// reads 9 with the shadow unchanged, diff is -4 and the recovered value is 20.3 - 2 - 13.3
		// = 5.
		float diff = checkBackProp.propList[iPropName] - v;
		diff -= iPropName + checkOffset;

		if(diff > 2f || diff < -2f)
		{
			judgeSys.Ins.ask_report_waigua();
			v = checkBackProp.propList[iPropName] - iPropName - checkOffset;
		}

		for(ei = 0; ei < addPropList.Count; ei++)
		{
			v += addPropList[ei].propList[iPropName];
		}

		if(propName == xdRolePropSpc.enuXdRoleProp.rpHealth
			|| propName == xdRolePropSpc.enuXdRoleProp.rpLevel
			|| propName == xdRolePropSpc.enuXdRoleProp.rpSunViewDist
			|| propName == xdRolePropSpc.enuXdRoleProp.rpNightViewDist
			|| propName == xdRolePropSpc.enuXdRoleProp.rpRotSpeed
			|| propName == xdRolePropSpc.enuXdRoleProp.rpWalkSpeed)
		{
			if(v < 1f)
				v = 1f;
		}

		return v;
	}

	/// <summary>
	/// Builds a fresh record: sums all modifiers slot by slot, then adds the base value or its
	/// shadow-recovered value; unlike the single-slot overload, nothing is floored.
	/// </summary>
	public xdRolePropSpc.xdRoleProp getFinalProp()
	{
		xdRolePropSpc.xdRoleProp retProp = new xdRolePropSpc.xdRoleProp();
		xdRolePropSpc.xdRoleProp addProp = null;

		for(int i=0; i<addPropList.Count; i++)
		{
			addProp = addPropList[i];

			for(int n=0; n<propCount; n++)
				retProp.propList[n] += addProp.propList[n];
		}

		for(int n=0; n<propCount; n++)
		{
			float diff = checkBackProp.propList[n] - baseProp.propList[n];
			diff -= n + checkOffset;

			if(diff > 2f || diff < -2f)
			{
				judgeSys.Ins.ask_report_waigua();
				retProp.propList[n] += checkBackProp.propList[n] - n - checkOffset;
			}
			else
			{
				retProp.propList[n] += baseProp.propList[n];
			}
		}

		return retProp;
	}

	public void setBaseProp(xdRolePropSpc.enuXdRoleProp propName, float _v)
	{
		if(mLg && propName == xdRolePropSpc.enuXdRoleProp.rpAlertAttackSort)
			mLg.resetAlertAttack(_v);

		// Value and shadow are written before the refresh below, so getFinalProp already sees the
		// new base.
		baseProp.propList[(int)propName] = _v;
		checkBackProp.propList[(int)propName] = _v + (int)propName + checkOffset;

		if(mLg)
		{
			if(propName == xdRolePropSpc.enuXdRoleProp.rpWalkSpeed)
				mLg.setRoleWalkSpeed(getFinalProp(propName));

			if(propName == xdRolePropSpc.enuXdRoleProp.rpAttackCDTime)
				mLg.setRoleAttackSpeed(getFinalProp(propName));

			if(propName == xdRolePropSpc.enuXdRoleProp.rpHealth)
				callHealthChgFunc();
		}
	}

	public void setBaseProp(xdRolePropSpc.xdRoleProp prop)
	{
		// Final values are captured before overwriting so the role is told only about a walk speed
		// or rpAttackCDTime that actually changed; health callbacks run regardless.
		float oldWalkSpeed = getFinalProp(xdRolePropSpc.enuXdRoleProp.rpWalkSpeed);
		float oldAttackCD = getFinalProp(xdRolePropSpc.enuXdRoleProp.rpAttackCDTime);

		for(int n=0; n<propCount; n++)
		{
			baseProp.propList[n] = prop.propList[n];
			checkBackProp.propList[n] = prop.propList[n] + n + checkOffset;
		}

		if(mLg)
		{
			float newWalkSpeed = getFinalProp(xdRolePropSpc.enuXdRoleProp.rpWalkSpeed);
			if(oldWalkSpeed != newWalkSpeed)
				mLg.setRoleWalkSpeed(newWalkSpeed);

			float newAttackCD = getFinalProp(xdRolePropSpc.enuXdRoleProp.rpAttackCDTime);
			if(oldAttackCD != newAttackCD)
				mLg.setRoleAttackSpeed(newAttackCD);

			callHealthChgFunc();
		}
	}

	/// <summary>
	/// Returns the stored base value, or the shadow-recovered one with a report when the two differ
	/// by more than 2.
	/// </summary>
	public float getBaseProp(xdRolePropSpc.enuXdRoleProp propName)
	{
		int index = (int)propName;
		float diff = checkBackProp.propList[index] - baseProp.propList[index];
		diff -= index + checkOffset;

		if(diff > 2f || diff < -2f)
		{
			judgeSys.Ins.ask_report_waigua();
			return checkBackProp.propList[index] - index - checkOffset;
		}

		return baseProp.propList[(int)propName];
	}

	public void setAgeProp(xdRolePropSpc.enuXdRoleProp propName, float _v)
	{
		if(controlHealth && propName == xdRolePropSpc.enuXdRoleProp.rpHealth)
			return;

		// Health callbacks fire only when the health value really changes, so writing the same
		// value again is silent.
		float oldValue = ageProp.propList[(int)propName];
		ageProp.propList[(int)propName] = _v;
		checkBackAgeProp.propList[(int)propName] = _v + (int)propName + checkOffset;

		if(mLg && propName == xdRolePropSpc.enuXdRoleProp.rpHealth && oldValue != _v)
			callHealthChgFunc();
	}

	/// <summary>
	/// Copies all slots with their shadows and runs health callbacks whenever mLg is set, without
	/// checking controlHealth.
	/// </summary>
	public void setAgeProp(xdRolePropSpc.xdRoleProp prop)
	{
		for(int n=0; n<propCount; n++)
		{
			ageProp.propList[n] = prop.propList[n];
			checkBackAgeProp.propList[n] = prop.propList[n] + n + checkOffset;
		}

		if(mLg)
			callHealthChgFunc();
	}

	public float getAgeProp(xdRolePropSpc.enuXdRoleProp propName)
	{
		int index = (int)propName;
		float diff = checkBackAgeProp.propList[index] - ageProp.propList[index];
		diff -= index + checkOffset;

		if(diff > 2f || diff < -2f)
		{
			judgeSys.Ins.ask_report_waigua();
			return checkBackAgeProp.propList[index] - index - checkOffset;
		}

		return ageProp.propList[index];
	}

	/// <summary>
	/// Appends the modifier even if that record is already listed, so it can count twice. Current
	/// slot 1 gains the modifier's slot 1 with a floor of 1, and slot 3 with a floor of 0: 100 plus
	/// -150 becomes 1. Slots 8 and 13 decide whether walk speed and rpAttackCDTime are pushed to
	/// mLg.
	/// </summary>
	public void setAddProp(xdRolePropSpc.xdRoleProp prop)
	{
		addPropList.Add(prop);

		int hpId = 1;
		int zeroMinId = 3;

		if(prop.propList[hpId] != 0f)
		{
			ageProp.propList[hpId] += prop.propList[hpId];
			if(ageProp.propList[hpId] < 1f)
				ageProp.propList[hpId] = 1f;
			checkBackAgeProp.propList[hpId] = ageProp.propList[hpId] + hpId + checkOffset;
		}

		if(prop.propList[zeroMinId] != 0f)
		{
			ageProp.propList[zeroMinId] += prop.propList[zeroMinId];
			if(ageProp.propList[zeroMinId] < 0f)
				ageProp.propList[zeroMinId] = 0f;
			checkBackAgeProp.propList[zeroMinId] = ageProp.propList[zeroMinId] + zeroMinId + checkOffset;
		}

		if(mLg)
		{
			float walkChg = prop.propList[8];
			if(walkChg != 0f)
				mLg.setRoleWalkSpeed(getFinalProp(xdRolePropSpc.enuXdRoleProp.rpWalkSpeed));

			float cdChg = prop.propList[13];
			if(cdChg != 0f)
				mLg.setRoleAttackSpeed(getFinalProp(xdRolePropSpc.enuXdRoleProp.rpAttackCDTime));

			callHealthChgFunc();
		}
	}

	public void setRemoveProp(xdRolePropSpc.xdRoleProp prop)
	{
		// List.Remove drops the first equal entry; if none matches, the current-value adjustments
		// below still run.
		addPropList.Remove(prop);

		int hpId = 1;
		int zeroMinId = 3;

		if(prop.propList[hpId] != 0f)
		{
			// Slot 1 is capped at the new final health rather than reduced: removing a +50
			// modifier from base 100 while current is 150 leaves min(100, 150) = 100.
			ageProp.propList[hpId] = Mathf.Min(getFinalProp(xdRolePropSpc.enuXdRoleProp.rpHealth), ageProp.propList[hpId]);
			if(ageProp.propList[hpId] < 1f)
				ageProp.propList[hpId] = 1f;
			checkBackAgeProp.propList[hpId] = ageProp.propList[hpId] + hpId + checkOffset;
		}

		if(prop.propList[zeroMinId] != 0f)
		{
			// Slot 3 is reduced by the modifier's value and floored at 0.
			ageProp.propList[zeroMinId] -= prop.propList[zeroMinId];
			if(ageProp.propList[zeroMinId] < 0f)
				ageProp.propList[zeroMinId] = 0f;
			checkBackAgeProp.propList[zeroMinId] = ageProp.propList[zeroMinId] + zeroMinId + checkOffset;
		}

		if(mLg)
		{
			float walkChg = prop.propList[8];
			if(walkChg != 0f)
				mLg.setRoleWalkSpeed(getFinalProp(xdRolePropSpc.enuXdRoleProp.rpWalkSpeed));

			float cdChg = prop.propList[13];
			if(cdChg != 0f)
				mLg.setRoleAttackSpeed(getFinalProp(xdRolePropSpc.enuXdRoleProp.rpAttackCDTime));

			callHealthChgFunc();
		}
	}

	/// <summary>
	/// Removes only the first modifier with a matching name; with no match it returns before
	/// touching any value.
	/// </summary>
	public void setRemoveProp(string name)
	{
		xdRolePropSpc.xdRoleProp found = null;
		xdRolePropSpc.xdRoleProp prop = null;

		for(int i=0; i<addPropList.Count; i++)
		{
			prop = addPropList[i];

			if(name == prop.name)
			{
				found = prop;
				addPropList.Remove(prop);
				break;
			}
		}

		if(found == null)
			return;

		int hpId = 1;
		int zeroMinId = 3;

		if(found.propList[hpId] != 0f)
		{
			ageProp.propList[hpId] = Mathf.Min(getFinalProp(xdRolePropSpc.enuXdRoleProp.rpHealth), ageProp.propList[hpId]);
			if(ageProp.propList[hpId] < 1f)
				ageProp.propList[hpId] = 1f;
			checkBackAgeProp.propList[hpId] = ageProp.propList[hpId] + hpId + checkOffset;
		}

		if(found.propList[zeroMinId] != 0f)
		{
			ageProp.propList[zeroMinId] -= found.propList[zeroMinId];
			if(ageProp.propList[zeroMinId] < 0f)
				ageProp.propList[zeroMinId] = 0f;
			checkBackAgeProp.propList[zeroMinId] = ageProp.propList[zeroMinId] + zeroMinId + checkOffset;
		}

		if(mLg)
		{
			float walkChg = found.propList[8];
			if(walkChg != 0f)
				mLg.setRoleWalkSpeed(getFinalProp(xdRolePropSpc.enuXdRoleProp.rpWalkSpeed));

			float cdChg = found.propList[13];
			if(cdChg != 0f)
				mLg.setRoleAttackSpeed(getFinalProp(xdRolePropSpc.enuXdRoleProp.rpAttackCDTime));

			callHealthChgFunc();
		}
	}
}
