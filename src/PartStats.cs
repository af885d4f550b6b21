/*
 * Five integer stats one blade part carries, set as the part is built.
 */
using UnityEngine;

public class PartStats : MonoBehaviour
{
    public int Attack;
    public int Stamina;
    public int Defense;
    public int Weight;
    public int Burst;
}
