using UnityEngine;

/// <summary>
/// Holds only data; the tests change it with set click.gold.
/// </summary>
public class Click : MonoBehaviour
{
    public float gold;              // The player's Fluffcoins (Workers spends them)
}
