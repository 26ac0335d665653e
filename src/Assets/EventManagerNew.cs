using UnityEngine;

/// <summary>
/// Holds flags only and has no methods; the scripts set and read them.
/// </summary>
public class EventManagerNew : MonoBehaviour
{
    // Each event sets its flag when it is done
    public bool event1played;
    public bool event2played;
    public bool event3played;
    public bool event4played;
    public bool event5played;
    public bool event6played;
    public bool event7played;

    // Set by Event6 and Event7 when the player says Y
    public bool startEventA;
}
