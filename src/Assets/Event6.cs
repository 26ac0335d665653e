/*
 * Runs the factory dialogue, then a yes/no question answered with the Y and N keys. UnlockFactory
 * shows the messages and sets text1over, which Update uses to start YesNo1 once. YesNo1 then polls
 * answer flags that Update latches from key presses. Y sets startEventA on eventMan's
 * EventManagerNew; N sets event6played and re-enables both buy buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event6 : MonoBehaviour
{
    public Text hostText;
    public GameObject eventMan;
    public Button buybutton7;
    public Button buybutton8;

    /// <summary>
    /// Set as UnlockFactory's last step, 16.1 s after Start; Update reads it to start YesNo1.
    /// </summary>
    private bool text1over;

    private bool yesnoStarted;
    /// <summary>
    /// Latched on key press and never cleared. A press made before the question appears is
    /// therefore acted on at YesNo1's first poll.
    /// </summary>
    private bool inputY;
    private bool inputN;

    public GameObject hostSprite;
    public Sprite hostpanel1;
    public Sprite hostpanel3;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(UnlockFactory());
        // Both buttons stay locked for the event; only the N branch re-enables them.
        buybutton7.interactable = false;
        buybutton8.interactable = false;
    }


    private void Update()
    {
        // yesnoStarted makes this fire once; StopAllCoroutines affects only this component's
        // coroutines.
        if (text1over == true && yesnoStarted == false)
        {
            StopAllCoroutines();
            StartCoroutine(YesNo1());
            yesnoStarted = true;
        }

        if(Input.GetKeyDown(KeyCode.Y))
        {
            inputY = true;
        }
        if(Input.GetKeyDown(KeyCode.N))
        {
            inputN = true;
        }
    }

    IEnumerator UnlockFactory()
    {
        hostSprite.GetComponent<Image>().sprite = hostpanel3;
        hostText.text = ("Fleißige Arbeiter werden Fluffcoins jetzt wie am Fließband produzieren!");
        yield return new WaitForSeconds(8f);
        hostSprite.GetComponent<Image>().sprite = hostpanel1;
        hostText.text = ("Die Abgase tun den Arbeitern jedoch nicht gut. Ohne eine Gesundheitsreform sind sie nur halb so produktiv, wie sie sein könnten.");
        yield return new WaitForSeconds(8f);
        hostText.text = ("Hey, ich weiß, ich soll dir eigentlich liebe Fakten erzählen, aber kann ich mit dir über etwas reden? Drücke auf Y, wenn es okay ist, sonst drücke auf N.");
        yield return new WaitForSeconds(0.1f);
        text1over = true;
    }

    /// <summary>
    /// Polls the latched answers every 0.1 s, with Y tested first. The loop has no break and ends
    /// when a branch deactivates the GameObject, which stops coroutines running on it.
    /// </summary>
    IEnumerator YesNo1()
    {
        while (true)
        {
            if (inputY)
            {
                Debug.Log("YYYYY");
                hostText.text = ("Danke. Ich brauche deine Hilfe. Du musst etwas für mich tun.");
                yield return new WaitForSeconds(7f);
                // The Y answer hands over through startEventA and sets no event6played, so
                // buybutton7 and buybutton8 stay non-interactable.
                eventMan.GetComponent<EventManagerNew>().startEventA = true;
                gameObject.SetActive(false);
            }
            if (inputN)
            {
                Debug.Log("NNNN");
                hostText.text = ("Okay, tut mir leid, ich wollte dich nicht belästigen.");
                yield return new WaitForSeconds(5f);
                // Marks the event as played only on N, 5 s after the reply text appears.
                eventMan.GetComponent<EventManagerNew>().event6played = true;
                buybutton7.interactable = true;
                buybutton8.interactable = true;
                gameObject.SetActive(false);
            }
            yield return new WaitForSeconds(0.1f);
        }
    }
}
