/*
 * Tests the title and opener flow, scene switching, the player's movement, turning, head bob and
 * respawn, the resolution views and play-time logging. The player tests go through Ren, which
 * loads scene 1 and runs one frame before returning its PlayerSystem; each test then holds input,
 * steps frames and reads the transform. Distances are per frame at 60 frames per second, so 0.1 a
 * frame is 6 units a second. The SawOpener PlayerPrefs value carries state between the opener
 * scripts, and Engine.buildScene lets a test fill each scene that loads.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Video;
using Xunit;
using Object = UnityEngine.Object;
using static Program;

public class PlayerAndSceneTests : SceneTest
{
    static PlayerSystem Ren()
    {
        // One frame runs after the load, so the scene's components have run once before the caller
        // acts.
        Engine.Load(1);
        Frames(1);
        return Object.FindObjectOfType<PlayerSystem>();
    }

    [Fact]
    public void TitleStartsWithUseOrFire1AndQuitsWithEscape()
    {
        // Each button is tried from a fresh load of the title, level 0.
        foreach (string button in new[] { "Use", "Fire1" })
        {
            Engine.Load(0);
            Input.Hold(button);
            Frames(1);
            Assert.Equal(1, Application.loadedLevel);
        }
        Engine.Load(0);
        // Escape sets Engine.quit, and level 0 stays loaded.
        Input.Hold("Escape");
        Frames(1);
        Assert.True(Engine.quit);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void OpenerEndHandsOverToTheTitle()
    {
        GameObject manager = Make("Manager", active: false), title = Make("Title", active: false), opener = Make("Opener");
        OpenerManager openerManager = opener.AddComponent<OpenerManager>();
        openerManager.vid = opener.AddComponent<VideoPlayer>();
        // The video lasts one second. At 30 frames, half of it, nothing has happened yet, and by
        // frame 70 the opener has handed over.
        openerManager.vid.length = 1;
        openerManager.Manager = manager;
        openerManager.Title = title;
        Activate();
        Frames(30);
        Assert.False(title.activeSelf);
        Frames(40);
        Assert.True(manager.activeSelf && title.activeSelf);
        Assert.False(opener.activeSelf);
    }

    [Fact]
    public void SawOpenerPicksTheStoryAndIsSetAndCleared()
    {
        E1_OpenerIntrulude intro = null;
        // buildScene runs on every load, so intro always refers to the component from the latest
        // load.
        Engine.buildScene = name =>
        {
            intro = Make("Intro").AddComponent<E1_OpenerIntrulude>();
            intro._Prolouge = Make("Prolouge", active: false);
            intro._MainStory = Make("MainStory", active: false);
            Activate();
        };
        Engine.Load(0);
        Frames(1);
        // On this first load, time runs normally and the prologue shows, not the main story.
        Assert.Equal(1, Time.timeScale);
        Assert.True(intro._Prolouge.activeSelf);
        Assert.False(intro._MainStory.activeSelf);

        Make("Jump").AddComponent<E1_JumpToOpener>();
        Activate();
        // After two frames the jump script has loaded level 1 and stored SawOpener as 1, and the
        // intro built by that load shows the main story.
        Frames(2);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, PlayerPrefs.GetInt("SawOpener"));
        Assert.True(intro._MainStory.activeSelf && !intro._Prolouge.activeSelf);

        // With SawOpener set to 2, NextStory shows neither story.
        PlayerPrefs.SetInt("SawOpener", 2);
        intro._MainStory.SetActive(false);
        intro.NextStory();
        Assert.False(intro._MainStory.activeSelf || intro._Prolouge.activeSelf);

        // Quitting resets SawOpener to 0; E1_ResetSceneControl does the same in its first frame.
        Application.Quit();
        Assert.Equal(0, PlayerPrefs.GetInt("SawOpener"));
        PlayerPrefs.SetInt("SawOpener", 1);
        Make("Reset").AddComponent<E1_ResetSceneControl>();
        Activate();
        Frames(1);
        Assert.Equal(0, PlayerPrefs.GetInt("SawOpener"));
    }

    [Fact]
    public void ScenesSwitchOnEnableOnTheExitAndWithRAndT()
    {
        // The switch is built inactive, so enabling it is what starts the load; "SuperMarket"
        // loads as level 1.
        SwitchScene switchScene = Make("Switch", active: false).AddComponent<SwitchScene>();
        switchScene._nextScene = "SuperMarket";
        switchScene.gameObject.SetActive(true);
        Frames(1);
        Assert.Equal(1, Application.loadedLevel);

        // Walking forward for 20 frames into the exit trigger at z 2 returns to the title, level
        // 0.
        Make("Exit", 0, 1, 2).AddComponent<BackToTile>().gameObject.AddComponent<Collider>().isTrigger = true;
        Activate();
        Input.Hold("Vertical=1");
        Frames(20);
        Assert.Equal(0, Application.loadedLevel);

        PlayerSystem ren = Ren();
        // T pauses the game: timeScale becomes 0, and holding forward does not move the player.
        Input.Hold("T");
        Frames(1);
        Input.Hold("Vertical=1");
        Frames(10);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, ren.transform.position.z);
        // R reloads the scene: the old player is destroyed, a new one exists and timeScale is back
        // to 1.
        Input.Hold("R");
        Frames(1);
        Assert.True(ren == null);
        Assert.Equal(1, Time.timeScale);
        Assert.NotNull(Object.FindObjectOfType<PlayerSystem>());
    }

    [Fact]
    public void MouseAndPadTurnThePlayerAndTheCameraStopsAt85And270()
    {
        PlayerSystem ren = Ren();
        // Mouse X 1 turns the player 2 degrees in one frame; with PlayWithPad on, the next frame
        // adds 3.5 more, reaching 5.5.
        Input.Hold("Mouse X=1");
        Frames(1);
        Assert.Equal(2, ren.transform.rotation.eulerAngles.y, 3);
        GameManager.singleton.PlayWithPad = true;
        Frames(1);
        Assert.Equal(5.5f, ren.transform.rotation.eulerAngles.y, 3);
        // The pitch stops at 85 when pushed down and at 270 when pushed up; 270 is how Euler
        // angles write -90.
        Input.Hold("Mouse Y=-10");
        Frames(10);
        Assert.Equal(85, ren.PlayerCamera.rotation.eulerAngles.x, 2);
        Input.Hold("Mouse Y=10");
        Frames(20);
        Assert.Equal(270, ren.PlayerCamera.rotation.eulerAngles.x, 2);
    }

    static float Step(PlayerSystem ren)
    {
        // Returns how far the player moved along z in exactly one frame.
        float z = ren.transform.position.z;
        Frames(1);
        return ren.transform.position.z - z;
    }

    [Fact]
    public void KeysAndPadWalkAt6AndSprintAt9()
    {
        PlayerSystem ren = Ren();
        Input.Hold("Vertical=1");
        // Walking moves 0.1 a frame, which is 6 units a second; LeftShift gives 0.15, which is 9.
        // On the pad, LeftTrigger does the sprint.
        Assert.Equal(0.1f, Step(ren), 4);
        Input.Hold("Vertical=1", "LeftShift");
        Frames(1);
        Assert.Equal(0.15f, Step(ren), 4);
        GameManager.singleton.PlayWithPad = true;
        Frames(1);
        Assert.Equal(0.1f, Step(ren), 4);
        Input.Hold("Vertical=1", "LeftTrigger=1");
        Frames(1);
        Assert.Equal(0.15f, Step(ren), 4);
    }

    [Fact]
    public void OnMobileTheJoystickWalksTheFieldTurnsAndMobileRunToggles()
    {
        PlayerSystem ren = Ren();
        GameManager.singleton.PlayOnMobile = true;
        ren.myJoystick = new GameObject("Joystick").AddComponent<Joystick>();
        ren.myTouchField = new GameObject("TouchField").AddComponent<FixedTouchField>();
        // The joystick pushes forward while the keyboard pushes back. Moving forward at 0.1 shows
        // that on mobile the joystick drives, LeftShift does not sprint and Mouse X does not turn
        // the player.
        ren.myJoystick.Vertical = 1;
        Input.Hold("Vertical=-1", "LeftShift", "Mouse X=1");
        Assert.Equal(0.1f, Step(ren), 4);
        // Each MobileRun call toggles the sprint, first on and then off.
        ren.MobileRun();
        Frames(1);
        Assert.Equal(0.15f, Step(ren), 4);
        ren.MobileRun();
        Frames(1);
        Assert.Equal(0.1f, Step(ren), 4);
        Assert.Equal(0, ren.transform.rotation.eulerAngles.y, 3);
        // A touch drag of 10 on x turns the player 2 degrees.
        ren.myTouchField.TouchDist = new Vector2(10, 0);
        Frames(1);
        Assert.Equal(2, ren.transform.rotation.eulerAngles.y, 3);
    }

    [Fact]
    public void WalkingBobsTheCameraAndPlaysAFootstepEachCycle()
    {
        PlayerSystem ren = Ren();
        Input.Hold("Vertical=1");
        // In the first 10 frames the camera dips below 1.65 and no footstep has played.
        Frames(10);
        Assert.True(ren.PlayerCamera.position.y < 1.65f);
        Assert.Null(ren.mySound.clip);
        // By frame 20 a clip from footsteps is playing and HeadBobDir is 1; by frame 30 the camera
        // is above 1.65.
        Frames(10);
        Assert.True(ren.mySound.isPlaying);
        Assert.Contains(ren.mySound.clip, ren.footsteps);
        Assert.Equal(1, ren.HeadBobDir);
        Frames(10);
        Assert.True(ren.PlayerCamera.position.y > 1.65f);
    }

    [Fact]
    public void OffTheGroundGravityPullsDownAndInputSteers()
    {
        PlayerSystem ren = Ren();
        // At (100, 100, 0) there is no ground. One frame passes, then 10 frames of holding forward
        // both lower the player and move it along z.
        ren.transform.position = new Vector3(100, 100, 0);
        Frames(1);
        Input.Hold("Vertical=1");
        Frames(10);
        Assert.True(ren.transform.position.y < 99.9f);
        Assert.True(ren.transform.position.z > 0.1f);
    }

    [Fact]
    public void TeleportPutsThePlayerAtThePosition()
    {
        PlayerSystem ren = Ren();
        // The teleport takes effect at once, before any frame runs.
        ren.TeleportTheController(new Vector3(5, 1, 7));
        Assert.Equal(0, Vector3.Distance(new Vector3(5, 1, 7), ren.transform.position), 4);
    }

    [Fact]
    public void FallingBelowMinus14Respawns()
    {
        PlayerSystem ren = Ren();
        // At x 100 there is no ground: after 60 frames the player is below -5, and within 30 more
        // it is back at (0, 1, 0).
        ren.transform.position = new Vector3(100, 1, 0);
        Frames(60);
        Assert.True(ren.transform.position.y < -5);
        Frames(30);
        Assert.Equal(0, Vector3.Distance(new Vector3(0, 1, 0), ren.transform.position), 4);
    }

    [Fact]
    public void ResolutionShowsOneViewOrLeavesThem()
    {
        ResolutionSystem resolution = new GameObject("Resolution").AddComponent<ResolutionSystem>();
        resolution.PixelPerfect = new GameObject("PixelPerfect");
        resolution.FourByThree = new GameObject("FourByThree");
        resolution.changeres(0);
        Assert.True(resolution.PixelPerfect.activeSelf && !resolution.FourByThree.activeSelf);
        // Index 2 leaves both views as index 0 set them, and index 1 switches to FourByThree.
        resolution.changeres(2);
        Assert.True(resolution.PixelPerfect.activeSelf && !resolution.FourByThree.activeSelf);
        resolution.changeres(1);
        Assert.True(!resolution.PixelPerfect.activeSelf && resolution.FourByThree.activeSelf);
    }

    [Fact]
    public void PlayTimeLogsTheSecondsSinceItStarted()
    {
        // Console output is redirected so that PlayTime's lines can be read back.
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        new GameObject("PlayTime").AddComponent<PlayTime>();
        Frames(61);
        Console.SetOut(console);
        string[] lines = log.ToString().Trim().Split('\n');
        // PlayTime writes one line per frame, so 61 frames give 61 lines. The first reads 0 and
        // the last reads 1, which makes each frame 1/60 of a second.
        Assert.Equal(61, lines.Length);
        Assert.Equal("elapsed time: 0", lines[0].Trim());
        Assert.Equal(1, float.Parse(lines[60].Split(':')[1]), 3);
    }
}
