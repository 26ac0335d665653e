/*
 * Drives the host's tutorial dialogue. Start begins the opening messages, and Update watches
 * unlockManager.purchased1 to switch to a follow-up dialogue once that flag turns true. The
 * follow-up ends by setting event1played on eventMan's EventManagerNew and, 20 s later,
 * deactivating this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event1 : MonoBehaviour
{

    public Text hostText;
    public GameObject hostSprite;
    public Sprite hostpanel1;
    public Sprite hostpanel3;
    public UnlockManager unlockManager;
    public GameObject eventMan;
    public Sprite bgWhite;
    public GameObject hostObj;

    /// <summary>
    /// Keeps the switch in Update to a single run; without it StartText2 would restart every frame
    /// while purchased1 stays true.
    /// </summary>
    private bool text2started;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(StartText());
    }

    private void Update()
    {
        // Polled every frame, so the purchase can arrive at any point in StartText, which is then
        // cut off mid-sequence.
        if(!text2started && unlockManager.purchased1 == true)
        {
            // Stops StartText, and any other coroutine on this component, so its pending timed
            // messages cannot overwrite the follow-up text.
            StopAllCoroutines();
            text2started = true;
            StartCoroutine(StartText2());
        }
    }

    IEnumerator StartText()
    {
        yield return new WaitForSeconds(2f);
        // First message after 2 s. The third appears 20 s in (2 + 8 + 10) and stays until
        // purchased1 triggers StartText2.
        hostText.text = "Willkommen bei Flufftopia! Ich bin Happy, dein Host!";
        yield return new WaitForSeconds(8f);
        hostText.text = ("Zuerst einmal muss ich dich kurz einweisen: Um Münzen zu bekommen, klicke auf das Schweinchen.");
        yield return new WaitForSeconds(10f);
        hostText.text = ("Versuche doch mal, dort dein erstes Gebäude zu bauen! Dafür brauchst du 80 Fluffcoins.");
    }

    IEnumerator StartText2()
    {
        hostSprite.GetComponent<Image>().sprite = hostpanel3;
        hostText.text = ("Super, du hast einen Limonadenstand gebaut! Versuche doch mal dort einen Arbeiter einzustellen!");
        yield return new WaitForSeconds(10f);
        hostSprite.GetComponent<Image>().sprite = hostpanel1;
        hostText.text = ("Wie du vielleicht siehst, wächst jetzt dein Einkommen und je mehr Arbeiter dort arbeiten, desto mehr Fluffcoins verdienst du!");
        yield return new WaitForSeconds(10f);
        hostText.text = ("Du kannst Gebäude upgraden, mehr Arbeiter zuweisen und sobald du genug Fluffcoins und Arbeiter hast, sogar neue Gebäude bauen!");
        yield return new WaitForSeconds(10f);
        hostText.text = ("Du kannst im Shop übrigens auch neue Arbeiter anheuern.");
        yield return new WaitForSeconds(5f);
        hostText.text = ("Dein Ziel ist es, am Ende eine Fluffstatue bauen zu können, womit du zeigst, dass deine Flufftown es geschafft hat und den Titel Flufftopia verdient!");
        yield return new WaitForSeconds(10f);
        hostText.text = ("Statt dir langweilige Sachen zu erzählen, erzähle ich dir lieber von den Fluffs, den Bewohnern und Arbeitern deiner Stadt.");
        yield return new WaitForSeconds(10f);
        hostObj.GetComponent<Image>().sprite = bgWhite;
        hostText.text = ("Es gibt viele Flufftowns in Fluffworld, insgesamt 8370, und es werden in dieser Sekunde weitere Flufftowns gebaut. Du bist einer der Visionäre, die diese Projekte möglich machen!");
        yield return new WaitForSeconds(13f);
        // Set 68 s after StartText2 begins (10 + 10 + 10 + 5 + 10 + 10 + 13). The last message
        // then stays on screen 20 s more before the object disables itself.
        eventMan.GetComponent<EventManagerNew>().event1played = true;
        yield return new WaitForSeconds(20f);
        gameObject.SetActive(false);
    }
}
