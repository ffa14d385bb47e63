/*
 * Serializable pair of three-value arrays, one for a line and one for tiles, filled from six
 * arguments.
 */
using System;
using UnityEngine;

[Serializable]
public class StartAIStep
{
    public int[] list;
    public int[] tiles;

    public StartAIStep(int l0, int l1, int l2, int t0, int t1, int t2)
    {
        list = new int[3];
        list[0] = l0;
        list[1] = l1;
        list[2] = l2;

        tiles = new int[3];
        tiles[0] = t0;
        tiles[1] = t1;
        tiles[2] = t2;
    }
}
