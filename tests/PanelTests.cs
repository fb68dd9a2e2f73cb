/*
 * Opens the bonus and message panels by scene commands and checks what they print and show. The
 * bonus answer reaches the listener as taken or declined, and a message shows either in the plain
 * text or, with its icon, in the other text while the plain one is turned off.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PanelTests
{
    [Fact]
    public void BonusPanelReportsTheChoice()
    {
        Play play = new Play();
        string shown = play.Run("bonus Free ammo");
        Assert.Contains("BonusText: Free ammo", shown);
        Assert.Contains("BonusImage off", shown);
        Assert.Contains("BonusPanel shown", shown);
        string taken = play.Run("tap bonus 0");
        Assert.Contains("BonusPanel hidden", taken);
        Assert.Contains("[listener] bonus taken", taken);
        Assert.Contains("[listener] bonus declined", play.Run("bonus More ammo", "tap bonus 1"));
    }

    [Fact]
    public void MessagePanelShowsTextAloneOrWithItsIcon()
    {
        Play play = new Play();
        play.Run("message Hello");
        Assert.True(Engine.Find("MessagePanel").activeSelf);
        Assert.Equal("Hello", Engine.Find("OnlyMessage").GetComponent<Text>().text);
        // A plain message leaves the icon image disabled.
        Assert.False(Engine.Find("MessageIcon").GetComponent<Image>().enabled);

        play.Run("message-icon Look");
        Assert.Equal("Look", Engine.Find("MessageWithIcon").GetComponent<Text>().text);
        Assert.True(Engine.Find("MessageIcon").GetComponent<Image>().enabled);
        Assert.False(Engine.Find("OnlyMessage").GetComponent<Text>().enabled);
    }
}
