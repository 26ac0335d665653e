using UnityEngine;

/// <summary>
/// Holds only data; purchased1 stays false until something sets it.
/// </summary>
public class UnlockManager : MonoBehaviour
{
    public bool purchased1;         // True once the first building (the lemonade stand) is bought
}
