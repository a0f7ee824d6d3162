/*
 * Loads the Menu and Win scenes and drives them through MenuController's button methods, the mouse
 * and a Space tap. It checks which panel is active, that exit prints Quit and sets Engine.quit,
 * and which level index is loaded.
 */
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void MenuButtonsSwitchPanelsQuitAndPlay()
    {
        Load("Menu");
        MenuController menu = Find("Canvas").GetComponent<MenuController>();
        menu.OptionsButton();
        Assert.NotNull(Find("OptionsMenu"));
        Assert.Null(Find("MainMenu"));
        menu.ReturnButton();
        Assert.NotNull(Find("MainMenu"));
        Assert.Null(Find("OptionsMenu"));
        Assert.Contains("Quit", Output(menu.ExitButton));
        Assert.True(Engine.quit);
        menu.PlayButton();
        Engine.Run(Frame);
        // The scene change from PlayButton shows only after a frame; level 1 is the scene holding
        // Panel.
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotNull(Find("Panel"));
    }

    [Fact]
    public void ReticleFollowsTheMouseWithTheCursorHidden()
    {
        Load("Menu");
        Engine.MoveMouse(300, 200);
        Engine.Run(0.1f);
        Assert.False(Cursor.visible);
        Assert.Equal(new Vector3(300, 200, -3), Find("Reticle").transform.position);
    }

    [Fact]
    public void WinSceneReturnsToTheMenuOnSpace()
    {
        Load("Win");
        Assert.Contains("Space Button Pressed", Output(() => Tap(KeyCode.Space)));
        Engine.Run(Frame);
        Assert.Equal(0, Application.loadedLevel);
        Assert.NotNull(Find("MainMenu"));
    }
}
