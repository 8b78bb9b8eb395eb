/*
 * Runs the freezer chapter's scripted objects frame by frame, with a fresh scene for each test.
 * Each test builds its objects with the SceneTest helpers, assigns their fields, calls Activate,
 * then steps Frames and checks object state. The first two tests form a chain: the electrobox
 * gives the freezer lock its electricity, and the lock drives E1_FreeezerDoors and the
 * EnemySystem. The other tests each cover one component: the freezer, the frozen body, the
 * essence, the boombox, the shrimp, the train, the sky, the end camera, the line of sight and the
 * box cursor. All timings assume 60 frames per second, so 60 frames is one second.
 */
using UnityEngine;
using Xunit;
using static Program;

public class FreezerTests : SceneTest
{
    [Fact]
    public void ElectroboxOpensWithoutLocksAndUsePowersTheFreezer()
    {
        Manager();
        Player(0, 0, 0);
        // The box is a trigger placed on the player's position, so the player is inside it from
        // the first frame.
        E1_Electrobox box = Trigger<E1_Electrobox>("Electrobox", 0, 0, 0);
        box.myScaleManager = box.gameObject.AddComponent<ScaleManagerScript>();
        box.myAnimation = box.gameObject.AddComponent<Animation>();
        box.doorRenderer = box.gameObject.AddComponent<Renderer>();
        box.myFreezerLock = Make("FreezerLock").AddComponent<E1_FreezerLock>();
        box.myDoor = Make("Door", active: false);
        box.DarkFreezerRoom = Make("DarkFreezerRoom");
        box.FreezerRoom = Make("FreezerRoom", active: false);
        box.Shrimps = Make("Shrimps", active: false);
        box.Lock1 = Make("Lock1");
        box.Lock2 = Make("Lock2");
        box.Lock3 = Make("Lock3");
        box.newTexture = new Texture2D();
        box.newTextureB = new Texture2D();
        // Every field is assigned before Activate, so the component starts with all its references
        // in place.
        Activate();
        // The locks are removed one step at a time; with only Lock1 gone and nothing held, the
        // shrimps stay hidden.
        Object.Destroy(box.Lock1);
        Frames(1);
        Assert.False(box.Shrimps.activeSelf);
        Object.Destroy(box.Lock2);
        // With two locks gone and Use held, the shrimps appear but the door is still inactive.
        Input.Hold("Use");
        Frames(1);
        Assert.True(box.Shrimps.activeSelf && !box.myDoor.activeSelf);
        Object.Destroy(box.Lock3);
        // Once the third lock is gone and the input is cleared, the door shows, plays "Open" and
        // takes newTexture.
        Input.Hold();
        Frames(1);
        Assert.True(box.myDoor.activeSelf && box.myAnimation.IsPlaying("Open"));
        Assert.Same(box.newTexture, box.doorRenderer.material.mainTexture);
        // MobileUse sets _pressedMobileUse, and the next frame uses it up. After that frame the
        // flag is false, the lit room has replaced the dark one, the lock has electricity and the
        // door shows newTextureB.
        GameManager.singleton.MobileUse();
        Frames(1);
        Assert.False(GameManager.singleton._pressedMobileUse);
        Assert.True(box.FreezerRoom.activeSelf && !box.DarkFreezerRoom.activeSelf && box.myFreezerLock.hasElectricity);
        Assert.Same(box.newTextureB, box.doorRenderer.material.mainTexture);
        // The box's x scale drops below 0.9 within 10 frames and is back at exactly 1 sixty frames
        // later.
        Frames(10);
        Assert.True(box.transform.localScale.x < 0.9f);
        Frames(60);
        Assert.Equal(1, box.transform.localScale.x);
    }

    [Fact]
    public void FreezerLockTogglesTheDoorsAndTrapsTastyInside()
    {
        GameObject player = Player(0, 0, 0);
        E1_FreezerLock freezerLock = Trigger<E1_FreezerLock>("FreezerLock", 0, 0, 0);
        // The same doors object is the lock's goal and the object the asserts below read.
        E1_FreeezerDoors doors = freezerLock.mygoal = Doors();
        freezerLock.myScaleManager = freezerLock.gameObject.AddComponent<ScaleManagerScript>();
        freezerLock.buttonRenderer = freezerLock.gameObject.AddComponent<Renderer>();
        freezerLock.newTexture = new Texture2D();
        // SpecialGoal at z 15 lies beyond Tasty at z 10, and the player at z 0 lies on the other
        // side, so Tasty's z shows which one it is heading for.
        freezerLock.EnemySpecialGoal = Make("SpecialGoal", 0, 0, 15).transform;
        EnemySystem tasty = Make("Tasty", 0, 0, 10).AddComponent<EnemySystem>();
        tasty.Player = player.transform;
        freezerLock.myEnemy = tasty.transform;
        Activate();
        // Clearing the input for one frame before holding Use makes each call a new press rather
        // than one long hold.
        void Use()
        {
            Input.Hold();
            Frames(1);
            Input.Hold("Use");
            Frames(1);
        }
        // Without electricity, the press leaves the doors at mode 0.
        Use();
        Assert.Equal(0, doors.mode);
        freezerLock.hasElectricity = true;
        Use();
        Assert.Equal(1, doors.mode);
        Assert.Same(freezerLock.newTexture, freezerLock.buttonRenderer.material.mainTexture);
        Assert.True(doors.SlideDoorSound.isPlaying);
        // The third press brings mode back to 0; one second later Tasty has moved past z 11,
        // toward the special goal.
        Use();
        Frames(60);
        Assert.Equal(0, doors.mode);
        Assert.True(tasty.transform.position.z > 11);
        // The next press sends Tasty back below z 10, toward the player.
        Use();
        Frames(60);
        Assert.True(tasty.transform.position.z < 10);
        // Starting from x 20, the next press brings Tasty below x 18, toward x 0, where both the
        // player and the goal lie.
        tasty.transform.position = new Vector3(20, 0, 10);
        Use();
        Frames(60);
        Assert.True(tasty.transform.position.x < 18);
    }

    [Fact]
    public void FreezerTemperatureFreezesTastyAtStart()
    {
        E1_FreezerTemperatureScript freezer = Make("Freezer").AddComponent<E1_FreezerTemperatureScript>();
        freezer.Enemy = Make("Tasty", 2, 1, 12).transform;
        freezer.FrozenEnemy = Make("FrozenTasty", 0, 0.5f, 0, active: false).transform;
        freezer.Snow = Make("Snow", active: false);
        freezer.alteAnzeige = Make("OldDisplay");
        freezer.neueAnzeige = Make("NewDisplay", active: false);
        Activate();
        Frames(1);
        // The frozen copy takes the enemy's x and z but keeps its own height: enemy (2, 1, 12) and
        // copy (0, 0.5, 0) give (2, 0.5, 12).
        Assert.Equal(new Vector3(2, 0.5f, 12), freezer.FrozenEnemy.position);
        Assert.True(freezer.FrozenEnemy.gameObject.activeSelf && !freezer.Enemy.gameObject.activeSelf);
        Assert.True(freezer.Snow.activeSelf && freezer.neueAnzeige.activeSelf && !freezer.alteAnzeige.activeSelf);
    }

    [Fact]
    public void FrozenTastyCracksAndBreaksOnTheSeventhHit()
    {
        Manager();
        Player(0, 0, 0);
        E1_FrozenTastyScript frozen = Make("FrozenTasty", 0, 0, 0).AddComponent<E1_FrozenTastyScript>();
        frozen.gameObject.AddComponent<Collider>();
        frozen.body_Renderer = frozen.gameObject.AddComponent<Renderer>();
        frozen._myImpactSound = frozen.gameObject.AddComponent<AudioSource>();
        frozen.crackedbody_MainTexture = new Texture2D();
        GameObject essence = frozen.RamenEssance = Make("RamenEssance", 5, 5, 5, active: false);
        // The can starts at x 3, clear of the frozen body at x 0.
        GameObject can = Body("Can", 3, 0, 0);
        Activate();
        Frames(1);
        Assert.False(frozen._myImpactSound.isPlaying);
        for (int hit = 1; hit <= 7; hit++)
        {
            // This check runs before every hit, so the test fails if the body is destroyed on any
            // of hits one to six.
            Assert.True(frozen != null);
            can.transform.position = new Vector3(0.5f, 0, 0);
            Frames(1);
            can.transform.position = new Vector3(3, 0, 0);
            Frames(1);
        }
        // After seven hits the body shows the cracked texture, the impact sound plays and an
        // Effect1 clone exists.
        Assert.Same(frozen.crackedbody_MainTexture, frozen.body_Renderer.material.mainTexture);
        Assert.True(frozen._myImpactSound.isPlaying && GameObject.Find("Effect1(Clone)") != null);
        // The body is then gone, Effect2 has spawned, and the essence is active at the body's
        // position (0, 0, 0) instead of its starting point (5, 5, 5).
        Assert.True(frozen == null && essence.activeSelf && GameObject.Find("Effect2(Clone)") != null);
        Assert.Equal(Vector3.zero, essence.transform.position);
    }

    [Fact]
    public void EssenceFliesToTheOpenerAndShowsTheFinalTriggerWithThePlayerNear()
    {
        E1_RamenEssance essence = Make("Essence").AddComponent<E1_RamenEssance>();
        essence._mygoal = Make("Opener", 0, 0, 9).transform;
        essence._player = Make("Ren", 0, 0, 2).transform;
        essence._finalTrigger = Make("FinalTrigger", active: false);
        Activate();
        // 118 frames is just under two seconds, and the essence is still at z 0.
        Frames(118);
        Assert.Equal(0, essence.transform.position.z);
        // Thirty frames later it is partway along, between z 1.3 and 1.6.
        Frames(30);
        Assert.InRange(essence.transform.position.z, 1.3f, 1.6f);
        // Three more seconds bring it exactly onto the opener at z 9, while the trigger stays
        // hidden with the player at z 2.
        Frames(180);
        Assert.Equal(9, essence.transform.position.z);
        Assert.False(essence._finalTrigger.activeSelf);
        // Moving the player to z 12, three units past the opener, shows the trigger one frame
        // later.
        essence._player.position = new Vector3(0, 0, 12);
        Frames(1);
        Assert.True(essence._finalTrigger.activeSelf);
    }

    [Fact]
    public void CarriedBoomboxShowsNotesAndLuresTasty()
    {
        GameManager manager = Manager();
        E1_BoomBox boombox = Make("BoomBox", 10, 0, 0).AddComponent<E1_BoomBox>();
        boombox.musicNotes = Make("MusicNotes");
        EnemySystem tasty = manager.myEnemySystem = Make("Tasty").AddComponent<EnemySystem>();
        tasty.Player = Make("Ren", -10, 0, 0).transform;
        Activate();
        // With the boombox loose, it shows no notes and Tasty moves from x 0 toward the player at
        // x -10.
        Frames(10);
        Assert.True(!boombox.musicNotes.activeSelf && tasty.transform.position.x < 0);
        // Once the boombox is parented to the player, four seconds later the notes show and Tasty
        // stands at x 10.
        boombox.transform.parent = tasty.Player;
        Frames(240);
        Assert.True(boombox.musicNotes.activeSelf);
        Assert.Equal(10, tasty.transform.position.x);
    }

    [Fact]
    public void ShrimpSwimsInPulses()
    {
        E1_Shrimp shrimp = Make("Shrimp").AddComponent<E1_Shrimp>();
        shrimp._myrigidbody = shrimp.gameObject.AddComponent<Rigidbody>();
        shrimp._myModel = Make("Model").transform;
        // The model starts at scale 100, so the stretch to 125 and the squash to 50 read as plain
        // numbers.
        shrimp._myModel.localScale = new Vector3(100, 100, 100);
        shrimp._myScaleManager = shrimp._myModel.gameObject.AddComponent<ScaleManagerScript>();
        Activate();
        Frames(1);
        // In the first frame the shrimp turns 25 degrees. 0.9063 is cos 25°, so dividing the z
        // velocity by it gives the full speed along the new heading, 50/60.
        Assert.Equal(25, shrimp.transform.rotation.eulerAngles.y, 3);
        Assert.Equal(50 / 60f, shrimp._myrigidbody.velocity.z / 0.9063f, 3);
        // Waits at most 60 frames for the model's x scale to reach exactly 125.
        for (int frames = 0; shrimp._myModel.localScale.x != 125; frames++)
        {
            Assert.True(frames < 60);
            Frames(1);
        }
        Assert.Equal(new Vector3(125, 50, 50), shrimp._myModel.localScale);
        Assert.Equal(25, shrimp.transform.rotation.eulerAngles.y, 3);
        // One second later the heading has turned another 25 degrees, to 50, and the shrimp is
        // past z 1.
        Frames(60);
        Assert.Equal(50, shrimp.transform.rotation.eulerAngles.y, 3);
        Assert.True(shrimp.transform.position.z > 1);
    }

    [Fact]
    public void TrainCrossesShowingItsHeadAndComesBack()
    {
        E1_TrainScript loop = Make("TrainLoop").AddComponent<E1_TrainScript>();
        // At speed 60 and 60 frames per second the train moves one unit per frame, so x 10 becomes
        // 11 after one frame.
        loop.speed = 60;
        loop.Train = Make("Train", 10, 4.629183f, 22.8f);
        loop.Head = Make("Head", active: false);
        Activate();
        Frames(1);
        Assert.Equal(11, loop.Train.transform.position.x, 3);
        // The head shows within 6 frames and is hidden again by frame 46.
        Frames(5);
        Assert.True(loop.Head.activeSelf);
        Frames(40);
        Assert.False(loop.Head.activeSelf);
        // The train is hidden by frame 136 and still hidden at frame 606. By frame 618 it is
        // visible again between x -120 and -108.
        Frames(90);
        Assert.False(loop.Train.activeSelf);
        Frames(470);
        Assert.False(loop.Train.activeSelf);
        Frames(12);
        Assert.True(loop.Train.activeSelf);
        Assert.InRange(loop.Train.transform.position.x, -120f, -108f);
    }

    [Fact]
    public void ChangeDayTurnsOffFogAndSwapsTheSkybox()
    {
        // Fog is switched on first, so the test can see the component turn it off.
        RenderSettings.fog = true;
        Material sky = Make("Day").AddComponent<E1_ChangeDay>().newSkybox = new Material();
        Activate();
        Frames(1);
        Assert.False(RenderSettings.fog);
        Assert.Same(sky, RenderSettings.skybox);
    }

    [Fact]
    public void ProlougeEndCamTurnsTowardTheSecondTargetAfter2Seconds()
    {
        E1_ProlougeEndCam cam = Make("EndCam").AddComponent<E1_ProlougeEndCam>();
        cam._target1 = Make("Target1", 0, 1, 0).transform;
        cam._target1.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
        cam._target2 = Make("Target2", 0, 1, 10).transform;
        Activate();
        // For 115 frames, just under two seconds, the camera keeps target1's height and its 90°
        // yaw.
        Frames(115);
        Assert.Equal(1, cam.transform.position.y);
        Assert.Equal(90, cam.transform.rotation.eulerAngles.y, 3);
        // By frame 255 the yaw is between 0.5 and 10, turning toward target2, which lies straight
        // ahead on +z at yaw 0.
        Frames(140);
        Assert.InRange(cam.transform.rotation.eulerAngles.y, 0.5f, 10);
    }

    [Fact]
    public void TastyIsSeenOnlyWithAClearLine()
    {
        E1_SeeingTastyFirstTime watcher = Make("Watcher").AddComponent<E1_SeeingTastyFirstTime>();
        watcher.Tasty = Make("Tasty").transform;
        watcher.Ren = Make("Ren", 0, 0, 10).transform;
        watcher.Texty = Make("Text", active: false);
        // The wall at z 5 stands between Tasty at z 0 and Ren at z 10.
        GameObject wall = Make("Wall", 0, 0, 5);
        wall.AddComponent<Collider>();
        Activate();
        Frames(1);
        Assert.True(!watcher.Texty.activeSelf && watcher != null);
        // With the wall gone, the text shows and the watcher destroys itself, so it can fire only
        // once.
        Object.Destroy(wall);
        Frames(1);
        Assert.True(watcher.Texty.activeSelf && watcher == null);
    }

    [Fact]
    public void TastyRunsAtItsAnimationSpeed()
    {
        TastyRunAnimation run = Make("Tasty").AddComponent<TastyRunAnimation>();
        run._myanimation = run.gameObject.AddComponent<Animation>();
        run._animationSpeed = 2;
        Activate();
        Frames(1);
        Assert.True(run._myanimation.IsPlaying("Run"));
        Assert.Equal(2, run._myanimation["Run"].speed);
    }

    [Fact]
    public void BoxCursorSnapsToTheHighestGroundUnderItsThrusters()
    {
        BoxCursorScript cursor = Make("Cursor", 0, 5, 0).AddComponent<BoxCursorScript>();
        cursor.Thrusters = new[] { Make("Thruster1", -1, 1.5f, 0).transform, Make("Thruster2", 1, 1.5f, 0).transform };
        // The crate under Thruster1 is scaled to twice the step's height, so its top is the higher
        // ground.
        Make("Crate", -1, 0, 0).AddComponent<Collider>().transform.localScale = new Vector3(1, 2, 1);
        Make("Step", 1, 0, 0).AddComponent<Collider>();
        Activate();
        Frames(1);
        // The cursor moves from y 5 to y 1, the crate's top, not the step's.
        Assert.Equal(1, cursor.transform.position.y);
        // With both thrusters moved to x 50, where there is no ground, the cursor goes to y 0.
        cursor.Thrusters[0].position = cursor.Thrusters[1].position = new Vector3(50, 1.5f, 0);
        Frames(1);
        Assert.Equal(0, cursor.transform.position.y);
    }
}
