using UnityEngine;

/// <summary>
/// One per square; the scene puts them on puzzleWin1 to puzzleWin7.
/// </summary>
public class EmptyTrigger : MonoBehaviour
{
    public bool emptySquare = true; // False once a puzzle piece fills the square
}
