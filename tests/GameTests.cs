/*
 * Drives Game the way Main does, through Frame, Fly and Act, and checks positions, component
 * state, field text, the quit flag and console output. Each test builds its own Game, and the
 * constructor's LoadScene empties the object list, so objects from an earlier test are not found
 * by FindObjectsOfType.
 */
using System;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, so the tests run one at a time: the scripts keep static state and events.
public class GameTests
{
    /// <summary>
    /// The first loop stops in the frame the parcel becomes active, so the assertions below see it
    /// in that frame.
    /// </summary>
    [Fact]
    public void FlightDropsAndLandsTheParcelThenShowsTheClueScreen()
    {
        var game = new Game();
        for (int frame = 0; frame < 1000 && !game.parcel.activeSelf; frame++)
            game.Frame();
        Vector3 plane = game.plane.transform.position, parcel = game.parcel.transform.position;
        Assert.True(game.parcel.activeSelf);
        // Float equality is exact, so the parcel must sit exactly 5 units behind the plane at its
        // height.
        Assert.Equal(plane.x - 5f, parcel.x);
        Assert.Equal(plane.y, parcel.y);
        Assert.Equal(new Color(1f, 1f, 1f), game.parcel.GetComponent<Renderer>().material.color);
        Assert.True(game.parcel.GetComponent<AudioSource>().isPlaying);
        // After its drop the parcel must be moving forward.
        Assert.True(game.parcel.GetComponent<Rigidbody2D>().velocity.x > 0f);

        game.Fly();
        Assert.False(game.parcel.activeSelf);
        Assert.True(game.startPage.activeSelf);
        Assert.True(game.clue.activeSelf);
        Assert.True(game.clue.GetComponent<InputField>().readOnly);
        Assert.Equal(">login:admin", game.clue.GetComponent<InputField>().text);
    }

    /// <summary>
    /// Nine presses build ten lines joined by \n; the tenth press sets quit.
    /// </summary>
    [Fact]
    public void EachEnterAddsTheNextClueLineAndTheTenthQuits()
    {
        var game = new Game();
        game.Fly();
        for (int press = 0; press < 9; press++)
            game.Act("RetButton");
        Assert.Equal(">login:admin\n>pass:admin\nDanke, dass Du hilfst die Welt zu retten!\n"
            + "Das Packet wurde bereits entfernt, aber es wurde ein Hinweis hinterlassen.\n"
            + "Suche den 6-stelligen Code, der an der Absturzstelle zu finden ist.\n"
            + "Gib ihn in das Eingabefeld unten ein und bestätige die Eingabe.\n"
            + "Die Absturzstelle hat den Codenamen 'Hängebirke'.\nGehe nur alleine, zu zweit oder in der Familie.\n"
            + "Viel Erfolg!\nDiese Nachricht vernichtet sich nach dem nächsten Click...", game.clue.GetComponent<InputField>().text);
        Assert.False(game.quit);
        game.Act("RetButton");
        Assert.True(game.quit);
    }

    [Fact]
    public void OnlyTheRightCodeOpensTheAddressAndQuits()
    {
        // Captures console output so the OpenURL line can be checked; the writer is not restored
        // afterwards.
        var output = new StringWriter();
        Console.SetOut(output);
        var game = new Game();
        // Not a key or button name, so Act writes it into the code field before OkButton reads it.
        game.Act("123456");
        game.Act("OkButton");
        Assert.False(game.quit);
        Assert.DoesNotContain("OpenURL", output.ToString());

        game.Act("168954");
        Assert.Equal("168954", game.code.GetComponent<TMP_InputField>().text);
        game.Act("OkButton");
        Assert.True(game.quit);
        Assert.Contains("OpenURL: https://www.youth-club.example/gut-gemacht/", output.ToString());
    }

    /// <summary>
    /// Three separate games, since X quits only when neither GameOver nor GameFinish has run.
    /// </summary>
    [Fact]
    public void XQuitsUntilGameOverOrGameFinish()
    {
        var over = new Game();
        over.Act("GameOver");
        Assert.True(over.gameOverText.GetComponent<Text>().enabled);
        over.Act("X");
        Assert.False(over.quit);

        var finish = new Game();
        // Enabled first, to show that GameFinish turns the game-over text off.
        finish.gameOverText.GetComponent<Text>().enabled = true;
        finish.Act("GameFinish");
        Assert.True(finish.gameFinishText.GetComponent<Text>().enabled);
        Assert.False(finish.gameOverText.GetComponent<Text>().enabled);
        finish.Act("X");
        Assert.False(finish.quit);

        var playing = new Game();
        playing.Act("X");
        Assert.True(playing.quit);
    }

    [Fact]
    public void ReturnButtonAddsThePassLineThenLoginOk()
    {
        var game = new Game();
        game.Act("ReturnButton");
        // The label holds the added pass line, while the field text is checked after the second
        // press.
        Assert.Equal("\n>pass:", game.login.GetComponent<Text>().text);
        game.Act("ReturnButton");
        Assert.Equal("\nLogin OK...\n", game.login.GetComponent<InputField>().text);
    }

    [Fact]
    public void PageButtonsShowTheirOnePage()
    {
        var game = new Game();
        game.Act("StartGame");
        // Each button leaves exactly one of the three pages active.
        Assert.Equal(new[] { false, false, true }, new[] { game.startPage.activeSelf, game.gameOverPage.activeSelf, game.countdownPage.activeSelf });
        game.Act("ConfirmGameOver");
        Assert.Equal(new[] { true, false, false }, new[] { game.startPage.activeSelf, game.gameOverPage.activeSelf, game.countdownPage.activeSelf });
        Assert.False(game.screen.activeSelf);
        game.Act("Screen");
        Assert.True(game.screen.activeSelf);
    }
}
