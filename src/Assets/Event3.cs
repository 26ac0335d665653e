/*
 * Shows two host messages about the mine, switching the host panel sprite between them. It then
 * sets event3played on eventMan's EventManagerNew and deactivates itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event3 : MonoBehaviour
{

    public Text hostText;
    public GameObject eventMan;
    public GameObject hostSprite;
    public Sprite hostpanel1;
    public Sprite hostpanel3;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(UnlockMine());
    }

    IEnumerator UnlockMine()
    {
        hostSprite.GetComponent<Image>().sprite = hostpanel3;
        hostText.text = ("Super, du hast die Mine gebaut, jetzt wirst du noch mehr Fluffcoins produzieren!");
        yield return new WaitForSeconds(10f);
        hostSprite.GetComponent<Image>().sprite = hostpanel1;
        hostText.text = ("Mit jedem Minenarbeiter erhöht sich auch der Wert, den du pro Klick bekommst! Praktisch, nicht wahr?");
        yield return new WaitForSeconds(10f);
        // Set 20 s after Start (10 + 10); the second message and hostpanel1 remain in place
        // afterwards.
        eventMan.GetComponent<EventManagerNew>().event3played = true;
        yield return new WaitForSeconds(0.1f);
        gameObject.SetActive(false);
    }
}
