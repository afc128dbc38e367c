/*
 * A row pairing a reward id with its describe text and its reward JSON string.
 */
using UnityEngine;
public class rewordContentData
{
    public int id;
    public string describe;
    public string reward;
}
