/*
 * Drives Scene with the same command lines the example reads from standard input, and checks the
 * output lines they return. Play runs its commands in order and joins what they report, so a line
 * such as hostText.Text.text: 3 is found only if that item changed during one of those commands.
 * xUnit builds a new instance for each test, so each test gets its own Scene, whose constructor
 * resets the shared frame loop and saved preferences. Times add up within a test: wait 2.1
 * followed by wait 8 checks the state at 2.1 s and then at 10.1 s.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

// Each test plays the example's scene as the example does; all in one class, as the frame loop is one for all
public class GameTests
{
    readonly Scene scene = new Scene();

    List<string> Play(params string[] commands)
    {
        // Skipped lines are joined like any other, so a mistyped command shows only as a failed
        // Contains, not as an exception.
        return commands.SelectMany(scene.Run).ToList();
    }

    // ---------------- The jobs, one test each

    [Fact]
    public void Workers_FreeWorkerEvery10sAndBuyingSpendsGoldAndRaisesCost()
    {
        // set runs no frame, so cost and gold are in place before the first frame. wait 10.1 then
        // runs 1010 frames, just past 10 s.
        Assert.Contains("freeWorkers.Text.text: Freie Arbeiter: 1", Play("set Workers.cost 100", "set click.gold 1000", "wait 10.1"));
        var bought = Play("call Workers.BuyWorker");
        // One purchase at cost 100 takes gold from 1000 to 900, free workers from 1 to 2, and the
        // shown cost from 100 to 115.
        Assert.Contains("click.gold: 900", bought);
        Assert.Contains("freeWorkers.Text.text: Freie Arbeiter: 2", bought);
        Assert.Contains("workerCost.Text.text: Arbeiter anheuern\\nKosten: 115", bought);
        // Only the prefix is checked, so any sprite field named worker-something passes.
        Assert.Contains(bought, line => line.StartsWith("workerSprite.Image.sprite: worker"));
    }

    [Fact]
    public void Event1_WelcomesThenTeachesOnceTheFirstBuildingIsBought()
    {
        Assert.Contains("hostText.Text.text: Willkommen bei Flufftopia! Ich bin Happy, dein Host!", Play("wait 2.1"));
        Assert.Contains("hostText.Text.text: Zuerst einmal muss ich dich kurz einweisen: Um Münzen zu bekommen, klicke auf das Schweinchen.", Play("wait 8"));
        // purchased1 is set without a frame, and wait 0.1 gives the scripts 10 frames to see it.
        var bought = Play("set unlockManager.purchased1 true", "wait 0.1");
        Assert.Contains("hostText.Text.text: Super, du hast einen Limonadenstand gebaut! Versuche doch mal dort einen Arbeiter einzustellen!", bought);
        Assert.Contains("hostSprite.Image.sprite: hostpanel3", bought);
        var told = Play("wait 55");
        Assert.Contains("hostSprite.Image.sprite: hostpanel1", told);
        Assert.Contains("hostObj.Image.sprite: bgWhite", told);
        // The flag must not turn true within these 55 s, but must within the 13 s after.
        Assert.DoesNotContain("eventMan.event1played: True", told);
        Assert.Contains("eventMan.event1played: True", Play("wait 13"));
        Assert.Contains("Event1.active: False", Play("wait 20"));
    }

    [Fact]
    public void Event2_BakeryGlitchesVanishesAndComesBackNormal()
    {
        // The one frame that on runs is enough for the glitch texture and the sound to be
        // reported.
        var glitch = Play("on Event2");
        Assert.Contains("bakery.RawImage.texture: glitch1", glitch);
        Assert.Contains("sound.AudioSource.isPlaying: True", glitch);
        var gone = Play("wait 1.6");
        Assert.Contains("sound.AudioSource.isPlaying: False", gone);
        Assert.Contains("bakery.active: False", gone);
        Assert.Contains("hostText.Text.text: Oh, da ist etwas schiefgegangen, warte ich erledige das schnell.", gone);
        var back = Play("wait 5");
        Assert.Contains("bakery.active: True", back);
        Assert.Contains("bakery.RawImage.texture: normal", back);
        Assert.Contains("eventMan.event2played: True", Play("wait 9.1"));
    }

    [Fact]
    public void Event3_MineTextsAndPictureSwap()
    {
        Assert.Contains("hostSprite.Image.sprite: hostpanel3", Play("on Event3"));
        Assert.Contains("hostSprite.Image.sprite: hostpanel1", Play("wait 10"));
        var done = Play("wait 10.1");
        Assert.Contains("eventMan.event3played: True", done);
        Assert.Contains("Event3.active: False", done);
    }

    [Fact]
    public void Event4_CountsDownThenFireworks()
    {
        // Times add up from Event4 coming on: 3 shows by 22.5 s, 2 by 23.5 s, 1 by 24.5 s, and the
        // fireworks by 26 s.
        Assert.Contains("hostText.Text.text: 3", Play("on Event4", "wait 22.5"));
        Assert.Contains("hostText.Text.text: 2", Play("wait 1"));
        Assert.Contains("hostText.Text.text: 1", Play("wait 1"));
        var now = Play("wait 1.5");
        Assert.Contains("sound.AudioSource.isPlaying: True", now);
        Assert.Contains("fireworks.active: True", now);
        Assert.Contains("eventMan.event4played: True", Play("wait 4.1"));
    }

    [Fact]
    public void Event5_BankText()
    {
        Assert.Contains("hostText.Text.text: Die Bank profitiert von jedem Arbeiter, ganz egal, wo er arbeitet!", Play("on Event5"));
        Assert.Contains("eventMan.event5played: True", Play("wait 10.1"));
    }

    [Fact]
    public void Event6_OnNApologisesAndEnablesTheButtons()
    {
        var asked = Play("on Event6", "wait 17");
        Assert.Contains("buybutton7.Button.interactable: False", asked);
        Assert.Contains("buybutton8.Button.interactable: False", asked);
        // EndsWith, because the start of the question line is not fixed by this test.
        Assert.Contains(asked, line => line.EndsWith("Drücke auf Y, wenn es okay ist, sonst drücke auf N."));
        // The apology is already reported here, so the answer is handled within the single frame
        // that key runs.
        Assert.Contains("hostText.Text.text: Okay, tut mir leid, ich wollte dich nicht belästigen.", Play("key N"));
        var done = Play("wait 6");
        Assert.Contains("eventMan.event6played: True", done);
        Assert.Contains("buybutton7.Button.interactable: True", done);
        Assert.Contains("buybutton8.Button.interactable: True", done);
    }

    [Fact]
    public void Event7_OnNTheHostIsReplacedBySweety()
    {
        Assert.Contains("buybutton8.Button.interactable: False", Play("on Event7", "wait 9"));
        var noise = Play("key N", "wait 4.5");
        Assert.Contains("hostObj.Image.sprite: rausch2", noise);
        Assert.Contains("hostObj.active: False", noise);
        Assert.Contains(noise, line => line.StartsWith("hostText.Text.text: <i>Entschuldige bitte, unser Host ist leider verhindert"));
        var sweety = Play("wait 8");
        Assert.Contains("hostObj.active: True", sweety);
        Assert.Contains("hostObj.Image.sprite: hostSprite2", sweety);
        var done = Play("wait 10.5");
        Assert.Contains("buybutton8.Button.interactable: True", done);
        Assert.Contains("eventMan.event7played: True", done);
    }

    [Fact]
    public void EndUIChange_HidesTheGameAndTurnsItBlack()
    {
        var hidden = Play("on EndUIChange");
        Assert.Contains("Event1.active: False", hidden);
        Assert.Contains("buildings.active: False", hidden);
        Assert.Contains("shop.active: False", hidden);
        var black = Play("wait 0.6");
        Assert.Contains("rauschObj.active: True", black);
        Assert.Contains("sidePanel.Image.color: RGBA(0, 0, 0, 1)", black);
        // Colors are compared in the stub's plain-float format, with channels from 0 to 1.
        Assert.Contains("messageObj.Outline.effectColor: RGBA(1, 1, 1, 1)", black);
        Assert.Contains("messageTxt.Text.color: RGBA(1, 1, 1, 1)", black);
        Assert.Contains(black, line => line.StartsWith("hostObj.Image.sprite: hostr"));
        var screen = Play("wait 2.2");
        Assert.Contains("rauschObj.active: False", screen);
        Assert.Contains("black.active: True", screen);
        var document = Play("wait 2");
        Assert.Contains("countdown.active: True", document);
        Assert.Contains("doc1.active: True", document);
        Assert.Contains("EndUIChange.uiChanged: True", document);
    }

    [Fact]
    public void SystemUI_TabsSettingsMessagesAndThePuzzle()
    {
        var start = Play("wait 2.6");
        Assert.Contains("navigation.active: True", start);
        Assert.Contains("content.active: True", start);
        var pictures = Play("call SystemUI.Pictures");
        Assert.Contains("conPic.active: True", pictures);
        // In that format this line holds the channel values exactly as the script sets them, here
        // 255 and 150.
        Assert.Contains("butPic.Image.color: RGBA(255, 255, 255, 150)", pictures);
        var documents = Play("call SystemUI.Documents");
        Assert.Contains("conDoc.active: True", documents);
        Assert.Contains("conPic.active: False", documents);
        Assert.Contains("butPic.Image.color: RGBA(1, 1, 1, 1)", documents);
        Assert.Contains("conSet.active: True", Play("call SystemUI.Settings"));
        Assert.Contains("msgAccessTxt.Text.text: An", Play("call SystemUI.Nachrichtenempfang"));
        var files = Play("call SystemUI.HiddenFiles");
        Assert.Contains("hiddenFilestxt.Text.text: An", files);
        Assert.Contains("happyFile.active: True", files);
        Assert.Contains("Fluff5.active: True", files);
        var closed = Play("call SystemUI.CloseMessage1");
        Assert.Contains("message2button.active: True", closed);
        Assert.Contains("newMessage.active: True", closed);
        Assert.Contains("happyPasswordObj.active: True", Play("call SystemUI.ClickOnHappy"));
        // newMessage is switched off first, so its coming back on after the win, checked below, is
        // a change Run reports.
        Assert.Contains("happyPuzzle.active: True", Play("off newMessage", "call SystemUI.RightInput uU77Mm"));
        // All seven squares are filled before any frame runs. Within 1.9 s the cursor is locked
        // but message3button is not yet on; 0.2 s later the cursor is free and the next message is
        // offered.
        var won = Play("set puzzleWin1.emptySquare false", "set puzzleWin2.emptySquare false", "set puzzleWin3.emptySquare false",
            "set puzzleWin4.emptySquare false", "set puzzleWin5.emptySquare false", "set puzzleWin6.emptySquare false", "set puzzleWin7.emptySquare false",
            "wait 1.9");
        Assert.Contains("Cursor.lockState: Locked", won);
        Assert.DoesNotContain("message3button.active: True", won);
        var after = Play("wait 0.2");
        Assert.Contains("Cursor.lockState: None", after);
        Assert.Contains("message3button.active: True", after);
        Assert.Contains("newMessage.active: True", after);
        Assert.Contains("happyPuzzle.active: False", after);
        Assert.Contains("happyFile.active: False", after);
    }

    [Fact]
    public void SunScript_FromTheFifthClickSun3FlashesForHalfASecond()
    {
        // Each click is followed by one frame; four clicks leave sun3 off and the fifth turns it
        // on.
        Assert.DoesNotContain("sun3.active: True", Play("call SunScript.SunOnClick", "call SunScript.SunOnClick", "call SunScript.SunOnClick", "call SunScript.SunOnClick"));
        Assert.Contains("sun3.active: True", Play("call SunScript.SunOnClick"));
        // sun3 stays on through 0.45 s and is off by 0.55 s, which brackets the half second.
        Assert.DoesNotContain("sun3.active: False", Play("wait 0.45"));
        Assert.Contains("sun3.active: False", Play("wait 0.1"));
    }

    [Fact]
    public void TextScript_ShakesThenSettlesWhereItStood()
    {
        // Transforms start at (0, 0, 0), since Scene does not wire them, so any other position
        // after 1 s shows the shake. After 10.5 s in all it is back there.
        Assert.Contains(Play("wait 1"), line => line.StartsWith("TextScript.Transform.localPosition:") && line != "TextScript.Transform.localPosition: (0, 0, 0)");
        Assert.Contains("TextScript.Transform.localPosition: (0, 0, 0)", Play("wait 9.5"));
    }

    [Fact]
    public void TestScript_ScrollsTheTextureWithTime()
    {
        // After 200 frames the offset, printed by the stub's Vector2, is (1, 0).
        Assert.Contains("TestScript.Renderer.textureOffset: (1, 0)", Play("wait 2"));
    }

    [Fact]
    public void StartBonusEndings_ShowsTheEndingsWonBefore()
    {
        // The ending is saved before any frame, so it is in place when Start runs on the first
        // one. rainbowObj starts active, and staying on gives no line, hence DoesNotContain of the
        // False line.
        var shown = Play("pref RainbowEnd 1", "wait 0.1");
        Assert.DoesNotContain("rainbowObj.active: False", shown);
        Assert.Contains("hatObj.active: False", shown);
    }

    // ---------------- The rules and branches that the jobs rest on

    [Fact]
    public void Workers_TooLittleGoldChangesNothing()
    {
        // wait 0.1 lets the scripts start before the purchase is tried with 5 gold against a cost
        // of 10.
        Play("set Workers.cost 10", "set click.gold 5", "wait 0.1");
        var refused = Play("call Workers.BuyWorker");
        Assert.DoesNotContain(refused, line => line.StartsWith("click.") || line.StartsWith("Workers.freeWorkersCount") || line.StartsWith("Workers.cost"));
    }

    [Fact]
    public void Workers_UpgradeButtonsAt20And40AndHiresGive2Then5()
    {
        // With 100000 gold and a cost of 1, money never limits the purchases below. boughtWorkers
        // at 19 makes the next purchase the 20th.
        Play("set click.gold 100000", "set Workers.cost 1", "set Workers.boughtWorkers 19");
        var at20 = Play("call Workers.BuyWorker");
        Assert.Contains("shopButtonUpgrade.active: True", at20);
        Assert.DoesNotContain("shopButtonUpgrade2.active: True", Play("set Workers.boughtWorkers 39", "call Workers.BuyWorker"));
        var upgrade1 = Play("call Workers.buyWorkerUpgrade");
        Assert.Contains("shopButtonUpgrade.active: False", upgrade1);
        Assert.Contains("shopButtonUpgrade2.active: True", upgrade1);
        // Free workers rise by 1 and 1 from the first two purchases, then by 2 after the first
        // upgrade (to 4) and by 5 after the second (to 9). No 10 s tick intervenes, since each
        // call runs only one frame.
        Assert.Contains("Workers.freeWorkersCount: 4", Play("call Workers.BuyWorker"));
        Assert.Contains("shopButtonUpgrade2.active: False", Play("call Workers.buyWorkerUpgrade2"));
        Assert.Contains("Workers.freeWorkersCount: 9", Play("call Workers.BuyWorker"));
    }

    [Fact]
    public void SystemUI_MessagesAskForThePasswordWhileReceiptIsOff()
    {
        // Receipt starts off, so Messages asks for the password. Switching receipt on in the
        // settings lets Messages open the content, and a second switch shows Aus.
        Assert.Contains("messagePasswordPanel.active: True", Play("call SystemUI.Messages"));
        Play("call SystemUI.Settings", "call SystemUI.Nachrichtenempfang");
        Assert.Contains("conMsg.active: True", Play("call SystemUI.Messages"));
        Assert.Contains("msgAccessTxt.Text.text: Aus", Play("call SystemUI.Nachrichtenempfang"));
    }

    [Fact]
    public void SystemUI_HappysFileOpensThePuzzleOnlyAfterThePassword()
    {
        Assert.Contains("happyPasswordObj.active: True", Play("call SystemUI.ClickOnHappy"));
        Assert.DoesNotContain(Play("call SystemUI.RightInput uu77nn"), line => line.StartsWith("happy") || line.StartsWith("SystemUI."));
        // happyPuzzle is switched off by hand so that ClickOnHappy opening it again is a reported
        // change.
        Play("call SystemUI.RightInput uu77mm", "off happyPuzzle");
        Assert.Contains("happyPuzzle.active: True", Play("call SystemUI.ClickOnHappy"));
    }

    [Fact]
    public void SystemUI_NoWinWhileASquareIsEmpty()
    {
        // puzzleWin6 stays empty. Even 3 s, longer than the 2.1 s the full win needed above,
        // brings neither the lock nor the next message.
        var six = Play("set puzzleWin1.emptySquare false", "set puzzleWin2.emptySquare false", "set puzzleWin3.emptySquare false",
            "set puzzleWin4.emptySquare false", "set puzzleWin5.emptySquare false", "set puzzleWin7.emptySquare false", "wait 3");
        Assert.DoesNotContain("Cursor.lockState: Locked", six);
        Assert.DoesNotContain("message3button.active: True", six);
    }

    [Fact]
    public void SystemUI_HiddenFilesOffHidesTheFilesAndNewMessageShowsOnce()
    {
        Play("call SystemUI.HiddenFiles");
        var off = Play("call SystemUI.HiddenFiles");
        Assert.Contains("hiddenFilestxt.Text.text: Aus", off);
        Assert.Contains("happyFile.active: False", off);
        Assert.Contains("Fluff1.active: False", off);
        Play("call SystemUI.CloseMessage1", "off newMessage");
        Assert.DoesNotContain("newMessage.active: True", Play("call SystemUI.CloseMessage1"));
    }

    [Fact]
    public void Event6And7_OnYStartEventA()
    {
        // Y is pressed at 17 s, when the question is up. 7.2 s later startEventA is set and Event6
        // is off, while the played flag and the buttons are unchanged.
        Play("on Event6", "wait 17", "key Y");
        var six = Play("wait 7.2");
        Assert.Contains("eventMan.startEventA: True", six);
        Assert.Contains("Event6.active: False", six);
        Assert.DoesNotContain("eventMan.event6played: True", six);
        Assert.DoesNotContain("buybutton7.Button.interactable: True", six);
        // startEventA is reset by hand so that Event7 setting it again shows as a change.
        Play("set eventMan.startEventA false", "on Event7", "wait 9", "key Y");
        var seven = Play("wait 7.2");
        Assert.Contains("eventMan.startEventA: True", seven);
        Assert.DoesNotContain("eventMan.event7played: True", seven);
    }

    [Fact]
    public void StartBonusEndings_NoSavedEndingHidesBoth()
    {
        // Reset cleared PlayerPrefs, so with no ending saved both objects are switched off.
        var hidden = Play("wait 0.1");
        Assert.Contains("rainbowObj.active: False", hidden);
        Assert.Contains("hatObj.active: False", hidden);
    }
}
