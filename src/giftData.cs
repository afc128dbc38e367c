/*
 * Empty data class; its only member is a parameterless constructor.
 */
using UnityEngine;


public class giftData{
	public giftData()
	{
	}
}
