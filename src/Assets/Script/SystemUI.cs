/*
 * Drives an in-game desktop UI. After a delayed startup it reveals navigation and content, then
 * switches between four content tabs and highlights the active button. It also toggles message
 * reception and hidden files, and gates a puzzle behind a password. The public methods are meant
 * as UI event handlers. Messages and ClickOnHappy depend on flags set by Nachrichtenempfang and
 * RightInput. Update watches seven puzzle slots, and filling them reveals a further message.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SystemUI : MonoBehaviour
{
    public GameObject navigation;
    public GameObject content;
    public Button butPic;
    public Button butDoc;
    public Button butMsg;
    public Button butSet;
    public GameObject conPic;
    public GameObject conDoc;
    public GameObject conMsg;
    public GameObject conSet;
    public Color white;
    public Color black;
    public Color gray = new Color(255, 255, 255, 150);
    public GameObject messagePasswordPanel;
    public bool messageAccess;
    public bool hiddenFiles;
    public Button hiddenFilesbut;
    public Text hiddenFilestxt;
    public Button msgAccessBut;
    public Text msgAccessTxt;
    public GameObject message2button;
    public GameObject message1;
    public GameObject message2;
    public GameObject message3button;
    public GameObject newMessage;
    public GameObject happyFile;
    public bool happyPasword;
    public GameObject happyPuzzle;
    public GameObject happyPasswordObj;
    public GameObject Fluff1;
    public GameObject Fluff2;
    public GameObject Fluff3;
    public GameObject Fluff4;
    public GameObject Fluff5;

    public GameObject puzzleWin1;
    public GameObject puzzleWin2;
    public GameObject puzzleWin3;
    public GameObject puzzleWin4;
    public GameObject puzzleWin5;
    public GameObject puzzleWin6;
    public GameObject puzzleWin7;
    public bool puzzleWin;

    /// <summary>
    /// Makes the new-message notice appear only the first time message 1 is closed.
    /// </summary>
    bool message1Closed;


    void Start()
    {
        // Runs the staged reveal: navigation after 2 seconds, then content half a second later.
        StartCoroutine(OnStart());

    }

    void Update()
    {
        // Each frame, checks that none of the seven slots reports emptySquare. Setting puzzleWin
        // first makes the win routine start once, since nothing here resets it.
        if (!puzzleWin1.GetComponent<EmptyTrigger>().emptySquare && !puzzleWin2.GetComponent<EmptyTrigger>().emptySquare && !puzzleWin3.GetComponent<EmptyTrigger>().emptySquare
            && !puzzleWin4.GetComponent<EmptyTrigger>().emptySquare && !puzzleWin5.GetComponent<EmptyTrigger>().emptySquare && !puzzleWin6.GetComponent<EmptyTrigger>().emptySquare
            && !puzzleWin7.GetComponent<EmptyTrigger>().emptySquare && puzzleWin == false)
        {
            puzzleWin = true;
            StartCoroutine(PuzzleWin());
        }
    }

    public void Pictures()
    {

        conDoc.SetActive(false);
        conMsg.SetActive(false);
        conPic.SetActive(true);
        conSet.SetActive(false);
        messagePasswordPanel.SetActive(false);

        // The selected tab's button is tinted gray and the other three white, and each tab method
        // repeats this pattern.
        butPic.GetComponent<Image>().color = gray;
        butDoc.GetComponent<Image>().color = white;
        butMsg.GetComponent<Image>().color = white;
        butSet.GetComponent<Image>().color = white;

    }

    public void Documents()
    {
        conDoc.SetActive(true);
        conMsg.SetActive(false);
        conPic.SetActive(false);
        conSet.SetActive(false);
        messagePasswordPanel.SetActive(false);

        butDoc.GetComponent<Image>().color = gray;
        butPic.GetComponent<Image>().color = white;
        butMsg.GetComponent<Image>().color = white;
        butSet.GetComponent<Image>().color = white;

    }

    public void Messages()
    {
        // While messageAccess is off, the password panel is shown in place of the messages
        // content. Nachrichtenempfang flips this flag.
        if (messageAccess == false)
        {
            conDoc.SetActive(false);
            conPic.SetActive(false);
            conSet.SetActive(false);
            messagePasswordPanel.SetActive(true);
        }
        else if (messageAccess)
        {
            conDoc.SetActive(false);
            conSet.SetActive(false);
            conMsg.SetActive(true);
            conPic.SetActive(false);
        }

        butMsg.GetComponent<Image>().color = gray;
        butPic.GetComponent<Image>().color = white;
        butDoc.GetComponent<Image>().color = white;
        butSet.GetComponent<Image>().color = white;

    }

    public void Settings()
    {
        conDoc.SetActive(false);
        conMsg.SetActive(false);
        conPic.SetActive(false);
        conSet.SetActive(true);
        messagePasswordPanel.SetActive(false);

        butDoc.GetComponent<Image>().color = white;
        butPic.GetComponent<Image>().color = white;
        butMsg.GetComponent<Image>().color = white;
        butSet.GetComponent<Image>().color = gray;
    }

    /// <summary>
    /// Toggles messageAccess. When on, the button is white with black "An" text; when off, it is
    /// black with white "Aus". This decides what Messages opens next time.
    /// </summary>
    public void Nachrichtenempfang()
    {
        if (messageAccess == false)
        {
            messageAccess = true;
            msgAccessBut.GetComponent<Image>().color = white;
            msgAccessTxt.color = black;
            msgAccessTxt.text = "An";

        }
        else if (messageAccess == true)
        {
            messageAccess = false;
            msgAccessBut.GetComponent<Image>().color = black;
            msgAccessTxt.color = white;
            msgAccessTxt.text = "Aus";
        }
    }

    /// <summary>
    /// Toggles hidden files the same way and shows or hides the happy file and all five Fluff
    /// objects together.
    /// </summary>
    public void HiddenFiles()
    {
        if (hiddenFiles == false)
        {
            hiddenFiles = true;
            hiddenFilesbut.GetComponent<Image>().color = white;
            hiddenFilestxt.color = black;
            hiddenFilestxt.text = "An";
            happyFile.SetActive(true);
            Fluff1.SetActive(true);
            Fluff2.SetActive(true);
            Fluff3.SetActive(true);
            Fluff4.SetActive(true);
            Fluff5.SetActive(true);
        }
        else if (hiddenFiles == true)
        {
            hiddenFiles = false;
            hiddenFilesbut.GetComponent<Image>().color = black;
            hiddenFilestxt.color = white;
            hiddenFilestxt.text = "Aus";
            happyFile.SetActive(false);
            Fluff1.SetActive(false);
            Fluff2.SetActive(false);
            Fluff3.SetActive(false);
            Fluff4.SetActive(false);
            Fluff5.SetActive(false);

        }
    }


    public void CloseMessage1()
    {
        // The second message's button is shown on every close, but the notice only once.
        message2button.SetActive(true);
        if(message1Closed == false)
        {
            newMessage.SetActive(true);
            message1Closed = true;
        }
        message1.SetActive(false);
    }

    public void ClickOnHappy()
    {
        // Until the password is accepted, a click opens the password prompt; after that it opens
        // the puzzle directly.
        if (happyPasword == false)
        {
            happyPasswordObj.SetActive(true);
        }

        if (happyPasword == true)
        {
            happyPuzzle.SetActive(true);
        }
    }

    public void RightInput(string input)
    {
        // The sixteen literals are every upper/lower-case mix of one string, so this is a
        // case-insensitive match. Any other input is ignored without feedback.
        if (input == "uu77mm" || input == "UU77MM" || input == "uU77mm" || input == "Uu77mm" || input == "UU77Mm" || input == "UU77mM" || input == "UU77mm" || input == "uU77Mm"
            || input == "uu77MM" || input == "uU77mM" || input == "uU77MM" || input == "Uu77MM" || input == "Uu77Mm" || input == "Uu77mM" || input == "uu77Mm" || input == "uu77mM")
        {
            // Setting happyPasword lets later clicks on the happy file skip the prompt.
            happyPasword = true;
            happyPuzzle.SetActive(true);
            happyPasswordObj.SetActive(false);

        }
    }

    IEnumerator PuzzleWin()
    {
        // Locks and hides the cursor for two seconds before restoring it. It then reveals the
        // third message button and the notice and removes the puzzle and the happy file.
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        yield return new WaitForSeconds(2);
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
        message3button.SetActive(true);
        newMessage.SetActive(true);
        happyPuzzle.SetActive(false);
        happyFile.SetActive(false);
    }

    IEnumerator OnStart()
    {
        yield return new WaitForSeconds(2);
        navigation.SetActive(true);
        yield return new WaitForSeconds(.5f);
        content.SetActive(true);
    }
}
