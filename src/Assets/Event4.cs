/*
 * Runs the hospital dialogue: two host messages, a ready prompt, a 3-2-1 countdown, then the sound
 * and the fireworks object. It then sets event4played on eventMan's EventManagerNew and
 * deactivates itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event4 : MonoBehaviour
{
    public Text hostText;
    public GameObject eventMan;
    public GameObject fireworks;
    public GameObject hostSprite;
    public Sprite hostpanel1;
    public Sprite hostpanel3;
    public AudioSource sound;


    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(UnlockHospital());
    }

    IEnumerator UnlockHospital()
    {
        hostSprite.GetComponent<Image>().sprite = hostpanel3;
        hostText.text = ("Das Krankenhaus produziert zwar keine Fluffcoins, dafür werden hier aber hin und wieder neue Arbeiter in die Welt geflauscht!");
        yield return new WaitForSeconds(8f);
        hostSprite.GetComponent<Image>().sprite = hostpanel1;
        hostText.text = ("Weil du so weit gekommen bist, starte ich mal ein Feuerwerk!");
        yield return new WaitForSeconds(10f);
        hostText.text = ("Bereit?");
        yield return new WaitForSeconds(4f);
        hostText.text = ("3");
        yield return new WaitForSeconds(1f);
        hostText.text = ("2");
        yield return new WaitForSeconds(1f);
        hostText.text = ("1");
        yield return new WaitForSeconds(1f);
        hostText.text = ("Jetzt!");
        yield return new WaitForSeconds(0.5f);
        // Sound and fireworks start 25.5 s after Start (8 + 10 + 4 + 1 + 1 + 1 + 0.5). The
        // fireworks object is left active when this object turns off.
        sound.Play();
        fireworks.SetActive(true);
        yield return new WaitForSeconds(4f);
        // Set 4 s after the fireworks begin, about 29.5 s after Start.
        eventMan.GetComponent<EventManagerNew>().event4played = true;
        yield return new WaitForSeconds(0.1f);
        gameObject.SetActive(false);
    }
}
