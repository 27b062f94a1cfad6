/*
 * Plain data holders: a bucks amount per slot position, and per-grade time, energy and bucks
 * fields.
 */
using UnityEngine;

public class Aqua_Slot_Price
{
    public int position;
    public int bucks;
}

public class Aqua_EnergyData
{
    public int f_grade;
    public int g1_time;
    public int g2_time;
    public int g2_energy;
    public int end_bucks;
}
