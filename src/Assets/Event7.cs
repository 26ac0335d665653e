/*
 * Runs the tower dialogue, then a yes/no question answered with the Y and N keys, using the same
 * flag pattern as the factory event. UnlockTower sets text1over, and Update starts YesNo2 once and
 * latches key presses into inputY and inputN. Y sets startEventA on eventMan's EventManagerNew. N
 * flickers the host image, hides it, and brings in a replacement host sprite. It then re-enables
 * buybutton8 and sets event7played.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event7 : MonoBehaviour
{
    public Text hostText;
    public GameObject eventMan;
    public GameObject hostObj;
    public Sprite hostSprite2;
    public Button buybutton8;
    /// <summary>
    /// Frames flickered onto hostObj's Image in the N branch before the host is hidden.
    /// </summary>
    public Sprite rausch1;
    public Sprite rausch2;
    public Sprite rausch3;
    public Sprite rausch4;

    /// <summary>
    /// Set at the end of UnlockTower, 8.1 s after Start; Update reads it to begin YesNo2.
    /// </summary>
    private bool text1over;

    private bool yesnoStarted;
    /// <summary>
    /// Latched in Update and never cleared. A press during the opening messages counts as the
    /// answer at YesNo2's first poll.
    /// </summary>
    private bool inputY;
    private bool inputN;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(UnlockTower());
        // Locked for the whole event and unlocked only at the end of the N branch.
        buybutton8.interactable = false;
    }

    private void Update()
    {
        if (text1over == true && yesnoStarted == false)
        {
            // Runs once thanks to yesnoStarted; StopAllCoroutines only stops coroutines on this
            // component.
            StopAllCoroutines();
            StartCoroutine(YesNo2());
            yesnoStarted = true;
        }
        if (Input.GetKeyDown(KeyCode.Y))
        {
            inputY = true;
        }
        if (Input.GetKeyDown(KeyCode.N))
        {
            inputN = true;
        }

    }

    IEnumerator UnlockTower()
    {
        // This line is replaced after 1 s by a reworded one, and the question follows 7 s after
        // that.
        hostText.text = ("Jetzt wirst du noch schneller fleißige Fluffs produzieren!");
        yield return new WaitForSeconds(1f);
        hostText.text = ("Jetzt wirst du noch schneller fleißige Fluffs bekommen!");
        yield return new WaitForSeconds(7f);
        hostText.text = ("Es wäre wirklich wichtig, dass wir miteinander reden. Bitte. Drücke y wenn das in Ordnung ist, ansonsten drücke N.");
        yield return new WaitForSeconds(0.1f);
        text1over = true;
    }

    /// <summary>
    /// Polls the latched answers every 0.1 s, Y first. There is no break; each branch ends by
    /// deactivating the object, which stops this coroutine.
    /// </summary>
    IEnumerator YesNo2()
    {
        while (true)
        {
            if (inputY)
            {
                Debug.Log("YYYY2");
                hostText.text = ("Danke. Ich brauche deine Hilfe. Du musst etwas für mich tun.");
                yield return new WaitForSeconds(7f);
                // As in the factory event, Y hands over through startEventA, leaving event7played
                // unset and buybutton8 locked.
                eventMan.GetComponent<EventManagerNew>().startEventA = true;
                gameObject.SetActive(false);
            }
            if (inputN)
            {
                // Three spaces blank the host text for the 2 s pause before the flicker.
                hostText.text = ("   ");
                yield return new WaitForSeconds(2f);
                // 23 sprite swaps with 22 waits of 0.05 s make a 1.1 s flicker, mostly cycling
                // rausch2 to rausch4 with rausch1 between passes.
                hostObj.GetComponent<Image>().sprite = rausch2;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch3;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch4;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch2;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch1;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch2;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch3;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch4;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch2;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch1;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch2;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch3;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch4;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch2;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch2;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch3;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch4;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch2;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch1;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch2;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch3;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch4;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch2;
                // The last swap and the hide happen in the same frame, so that final sprite is
                // never rendered.
                hostObj.SetActive(false);
                yield return new WaitForSeconds(1f);
                // The <i> tags show the message in italics when rich text is enabled on the Text
                // component.
                hostText.text = ("<i>Entschuldige bitte, unser Host ist leider verhindert, aber wir haben für Ersatz gesorgt. Bühne frei für Host Sweety!</i>");
                yield return new WaitForSeconds(8f);
                // After 8 s the host object returns, now showing hostSprite2 instead of the
                // flickered frames.
                hostObj.SetActive(true);
                hostObj.GetComponent<Image>().sprite = hostSprite2;
                hostText.text = ("Hi! Die Störung tut mir leid. Ich hoffe, wir werden trotzdem gute Freunde!");
                yield return new WaitForSeconds(10f);
                // Reached 22.1 s after N is acted on (2 + 1.1 + 1 + 8 + 10), just before the
                // object deactivates itself.
                buybutton8.interactable = true;
                eventMan.GetComponent<EventManagerNew>().event7played = true;
                gameObject.SetActive(false);
            }
            yield return new WaitForSeconds(0.1f);
        }
    }
}
