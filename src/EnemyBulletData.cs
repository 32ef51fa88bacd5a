/*
 * Holds one integer, power, on a bullet object.
 */
using UnityEngine;

public class EnemyBulletData : MonoBehaviour
{
    public int power;
}
