/*
 * Plain holder for a 2D position plus a float time value.
 */
using UnityEngine;

public class PosChase 
{
    public float fX;
    public float fY;
    public float usedTime;
}
