/*
 * Declares a basePlatform subclass that adds no members of its own.
 */
using UnityEngine;

public class jiuyaoPlatform : basePlatform {
 
}
