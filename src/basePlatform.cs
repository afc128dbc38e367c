/*
 * Holds one platformDes, created along with the object, in describ.
 */
using UnityEngine;

public class basePlatform
{
    public platformDes describ = new platformDes();
}
